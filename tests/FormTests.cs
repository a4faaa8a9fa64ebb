/*
 * Runs UI tests on frmCottages against a local database server process that one class fixture
 * starts before the tests and kills after them. Each test opens the form, picks a room in cboRoom
 * by its exact text, and pumps the message loop so the form's handlers run. It then reads back the
 * rows of the DataView that each DataGrid binds to. Together the tests check the controls and
 * headers, the room list, filtering of both grids by room, and that reservations are loaded once.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Ch4_Two_Tables_Two_Grids_and_cboBox;
using Xunit;

namespace CottageRental.Tests
{
	// Starts the SQL Server stand-in with db/Cottages.sql on the port of the tests' App.config,
	// and ends it when the tests finish.
	public class StandIn : IDisposable
	{
		private readonly Process server;

		public StandIn()
		{
			// Four levels up from the test output folder is taken as the root, so the relative
			// paths to the server program and the SQL script resolve from there.
			string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
			server = Process.Start(new ProcessStartInfo("dotnet", "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port 14330 db/Cottages.sql")
			{
				WorkingDirectory = root,
				UseShellExecute = false
			});
			// Polls up to 100 times at 100 ms, about ten seconds, until a TCP connection succeeds;
			// if none does, the constructor still returns without throwing.
			for (int i = 0; i < 100; i++)
			{
				try
				{
					new TcpClient("127.0.0.1", 14330).Close();
					return;
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
		}

		public void Dispose()
		{
			// Kill ends the process without waiting for it to exit.
			server.Kill();
		}
	}

	/// <summary>
	/// xUnit creates one StandIn before the first test of this class and disposes it after the
	/// last, so all tests share one server.
	/// </summary>
	public class FormTests : IClassFixture<StandIn>
	{
		/// <summary>
		/// Rooms in the order the combo box must list them.
		/// </summary>
		private static readonly string[] Rooms = { "Lakeview", "Elk's Rest", "Pine Loft", "Birch" };

		// Creates the form as Main does and shows it, which runs Load.
		private static frmCottages Open()
		{
			frmCottages form = new frmCottages();
			form.Show();
			// DoEvents handles pending window messages so Load finishes before the test reads the
			// controls.
			Application.DoEvents();
			return form;
		}

		private static void Choose(frmCottages form, string room)
		{
			// FindStringExact gives -1 when no item matches, which clears the selection instead of
			// throwing.
			form.cboRoom.SelectedIndex = form.cboRoom.FindStringExact(room);
			Application.DoEvents();
		}

		// The values of one column of the rows that a grid shows.
		private static string[] Shown(DataGrid grid, string column)
		{
			// The cast assumes the grid is bound to a DataView and throws otherwise.
			return ((DataView)grid.DataSource).Cast<DataRowView>().Select(row => row[column].ToString()).ToArray();
		}

		[Fact]
		public void StartShowsTheWindowWithItsControls()
		{
			using (frmCottages form = Open())
			{
				Assert.True(form.Visible);
				Assert.Equal("Cottage Rental", form.Text);
				Assert.Equal("Room choice:", form.Label1.Text);
				Assert.Same(form, form.cboRoom.Parent);
				Assert.Same(form, form.dgrRoom.Parent);
				Assert.Same(form, form.dgrReservations.Parent);
				DataGridTableStyle style = form.dgrReservations.TableStyles["Reservations"];
				Assert.Equal(new[] { "Guest Name", "Room", "Arrival Date", "Departure Date", "Credit Card Number", "Card" }, style.GridColumnStyles.Cast<DataGridColumnStyle>().Select(column => column.HeaderText));
			}
		}

		[Fact]
		public void LoadListsEveryRoomWithNoneChosen()
		{
			using (frmCottages form = Open())
			{
				Assert.Equal(Rooms, form.cboRoom.Items.Cast<object>().Select(item => form.cboRoom.GetItemText(item)));
				Assert.Equal(-1, form.cboRoom.SelectedIndex);
				Assert.Equal("", form.cboRoom.Text);
			}
		}

		[Fact]
		public void ChoosingARoomShowsItsRowAndItsReservations()
		{
			using (frmCottages form = Open())
			{
				// As a user does, the focus moves from the upper grid, first in the tab order, to the combo box.
				form.dgrRoom.Focus();
				form.cboRoom.Focus();
				Choose(form, "Lakeview");
				Assert.Equal(new[] { "Lakeview" }, Shown(form.dgrRoom, "Room"));
				Assert.Equal(new[] { "Ada Moreno", "Ben Okafor" }, Shown(form.dgrReservations, "Guest"));
				Assert.Equal(new DateTime(2026, 6, 5), ((DataView)form.dgrReservations.DataSource)[0]["Arrival"]);
			}
		}

		[Fact]
		public void SelectionsDuringLoadReadNoReservations()
		{
			using (frmCottages form = Open())
			{
				// The table is still empty after Load, so setting up the combo box reads no
				// reservations.
				Assert.Empty(form.DsReservations1.Reservations.Rows);
				Assert.Empty(Shown(form.dgrRoom, "Room"));
				Assert.Empty(Shown(form.dgrReservations, "Guest"));
			}
		}

		[Fact]
		public void ApostropheRoomAndRoomWithoutReservationsFilterBothGrids()
		{
			using (frmCottages form = Open())
			{
				Choose(form, "Elk's Rest");
				Assert.Equal(new[] { "Elk's Rest" }, Shown(form.dgrRoom, "Room"));
				Assert.Equal(new[] { "Chloe Dubois", "Eva Lindqvist" }, Shown(form.dgrReservations, "Guest"));
				Choose(form, "Birch");
				Assert.Equal(new[] { "Birch" }, Shown(form.dgrRoom, "Room"));
				Assert.Empty(Shown(form.dgrReservations, "Guest"));
			}
		}

		[Fact]
		public void ReservationsAreReadOnceAcrossChoices()
		{
			using (frmCottages form = Open())
			{
				foreach (string room in Rooms)
				{
					Choose(form, room);
				}
				Choose(form, "Lakeview");
				// Lakeview's 2, Elk's Rest's 2 and Birch's 0 leave 1 for Pine Loft; a second read
				// on any choice would push the count past 5.
				Assert.Equal(5, form.DsReservations1.Reservations.Rows.Count);
				Assert.Equal(new[] { "Ada Moreno", "Ben Okafor" }, Shown(form.dgrReservations, "Guest"));
			}
		}
	}
}
