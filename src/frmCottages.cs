/*
 * A Windows Forms screen that loads a list of rooms from a SQL Server database into a combo box
 * and shows the chosen room's row and its reservations in two grids. Load fills the rooms table,
 * clears the selection and then sets mblnListIsLoaded. Only after that does the
 * SelectedIndexChanged handler act. On its first run it fills the reservations dataset once; on
 * every run it builds new DataViews filtered on the selected room name and binds them to the
 * grids.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace Ch4_Two_Tables_Two_Grids_and_cboBox
{
	public class frmCottages : System.Windows.Forms.Form
	{
#region " Windows Form Designer generated code "

		/// <summary>
		/// Only subscribes Load and builds the controls; no database work happens here, so
		/// constructing the form opens no connection.
		/// </summary>
		public frmCottages() : base()
		{
			// Load fires when the form is first shown, after the constructor returns, so
			// frmCottages_Load runs only once InitializeComponent has created every control and
			// adapter.
			Load += new System.EventHandler(frmCottages_Load);

			//This call is required by the Windows Form Designer.
			InitializeComponent();

			//Add any initialization after the InitializeComponent() call
			// Mono's DataGrid fails when it loses the focus without a data source, so both grids
			// show an empty view until a room is chosen.
			dgrRoom.DataSource = new DataView();
			dgrReservations.DataSource = new DataView();

		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                // The null-conditional call skips disposal when the components container was never
                // created.
                components?.Dispose();
            }

			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		internal virtual System.Windows.Forms.ComboBox cboRoom
		{
			get
			{
				return _cboRoom;
			}
			// Unhooking from the old box before hooking the new one keeps exactly one
			// SelectedIndexChanged subscription on whichever box is current. InitializeComponent's
			// assignment is what wires the handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_cboRoom != null)
				{
					_cboRoom.SelectedIndexChanged -= cboRoom_SelectedIndexChanged;
				}
				_cboRoom = value;
				if (_cboRoom != null)
				{
					_cboRoom.SelectedIndexChanged += cboRoom_SelectedIndexChanged;
				}
			}
		}
		/// <summary>
		/// Like every property below except cboRoom, this setter only stores the value; the empty
		/// null checks attach no events.
		/// </summary>
		internal virtual System.Windows.Forms.Label Label1
		{
			get
			{
				return _Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label1 != null)
				{
				}
				_Label1 = value;
				if (_Label1 != null)
				{
				}
			}
		}
		/// <summary>
		/// One connection shared by all eight commands of both adapters. Its connection string
		/// comes from the application settings key "conRooms.ConnectionString", read in
		/// InitializeComponent.
		/// </summary>
		internal virtual System.Data.SqlClient.SqlConnection conRooms
		{
			get
			{
				return _conRooms;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_conRooms != null)
				{
				}
				_conRooms = value;
				if (_conRooms != null)
				{
				}
			}
		}
		/// <summary>
		/// Maps the default source table name "Table" to the dataset table "Rooms", so Fill writes
		/// into DsRooms1.Rooms.
		/// </summary>
		internal virtual System.Data.SqlClient.SqlDataAdapter daRooms
		{
			get
			{
				return _daRooms;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_daRooms != null)
				{
				}
				_daRooms = value;
				if (_daRooms != null)
				{
				}
			}
		}
		internal virtual System.Data.SqlClient.SqlCommand SqlSelectCommand2
		{
			get
			{
				return _SqlSelectCommand2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_SqlSelectCommand2 != null)
				{
				}
				_SqlSelectCommand2 = value;
				if (_SqlSelectCommand2 != null)
				{
				}
			}
		}
		internal virtual System.Data.SqlClient.SqlCommand SqlInsertCommand2
		{
			get
			{
				return _SqlInsertCommand2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_SqlInsertCommand2 != null)
				{
				}
				_SqlInsertCommand2 = value;
				if (_SqlInsertCommand2 != null)
				{
				}
			}
		}
		internal virtual System.Data.SqlClient.SqlCommand SqlUpdateCommand2
		{
			get
			{
				return _SqlUpdateCommand2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_SqlUpdateCommand2 != null)
				{
				}
				_SqlUpdateCommand2 = value;
				if (_SqlUpdateCommand2 != null)
				{
				}
			}
		}
		internal virtual System.Data.SqlClient.SqlCommand SqlDeleteCommand2
		{
			get
			{
				return _SqlDeleteCommand2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_SqlDeleteCommand2 != null)
				{
				}
				_SqlDeleteCommand2 = value;
				if (_SqlDeleteCommand2 != null)
				{
				}
			}
		}
		/// <summary>
		/// Maps "Table" to "Reservations". Its insert and update commands re-select the written row
		/// by Arrival and Guest, so the grid row picks up the stored values.
		/// </summary>
		internal virtual System.Data.SqlClient.SqlDataAdapter daReservations
		{
			get
			{
				return _daReservations;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_daReservations != null)
				{
				}
				_daReservations = value;
				if (_daReservations != null)
				{
				}
			}
		}
		internal virtual System.Data.SqlClient.SqlCommand SqlSelectCommand1
		{
			get
			{
				return _SqlSelectCommand1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_SqlSelectCommand1 != null)
				{
				}
				_SqlSelectCommand1 = value;
				if (_SqlSelectCommand1 != null)
				{
				}
			}
		}
		internal virtual System.Data.SqlClient.SqlCommand SqlInsertCommand1
		{
			get
			{
				return _SqlInsertCommand1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_SqlInsertCommand1 != null)
				{
				}
				_SqlInsertCommand1 = value;
				if (_SqlInsertCommand1 != null)
				{
				}
			}
		}
		internal virtual System.Data.SqlClient.SqlCommand SqlUpdateCommand1
		{
			get
			{
				return _SqlUpdateCommand1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_SqlUpdateCommand1 != null)
				{
				}
				_SqlUpdateCommand1 = value;
				if (_SqlUpdateCommand1 != null)
				{
				}
			}
		}
		internal virtual System.Data.SqlClient.SqlCommand SqlDeleteCommand1
		{
			get
			{
				return _SqlDeleteCommand1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_SqlDeleteCommand1 != null)
				{
				}
				_SqlDeleteCommand1 = value;
				if (_SqlDeleteCommand1 != null)
				{
				}
			}
		}
		/// <summary>
		/// cboRoom binds to this dataset's Rooms table with Room as both display and value member,
		/// so SelectedValue is the room name.
		/// </summary>
		internal virtual dsRooms DsRooms1
		{
			get
			{
				return _DsRooms1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_DsRooms1 != null)
				{
				}
				_DsRooms1 = value;
				if (_DsRooms1 != null)
				{
				}
			}
		}
		internal virtual dsReservations DsReservations1
		{
			get
			{
				return _DsReservations1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_DsReservations1 != null)
				{
				}
				_DsReservations1 = value;
				if (_DsReservations1 != null)
				{
				}
			}
		}
		internal virtual System.Windows.Forms.DataGrid dgrRoom
		{
			get
			{
				return _dgrRoom;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_dgrRoom != null)
				{
				}
				_dgrRoom = value;
				if (_dgrRoom != null)
				{
				}
			}
		}
		internal virtual System.Windows.Forms.DataGrid dgrReservations
		{
			get
			{
				return _dgrReservations;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_dgrReservations != null)
				{
				}
				_dgrReservations = value;
				if (_dgrReservations != null)
				{
				}
			}
		}
		/// <summary>
		/// Supplies the six column headers and widths for the reservations grid; it applies to data
		/// whose table name is Reservations.
		/// </summary>
		internal virtual System.Windows.Forms.DataGridTableStyle DataGridTableStyle1
		{
			get
			{
				return _DataGridTableStyle1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_DataGridTableStyle1 != null)
				{
				}
				_DataGridTableStyle1 = value;
				if (_DataGridTableStyle1 != null)
				{
				}
			}
		}
		internal virtual System.Windows.Forms.DataGridTextBoxColumn DataGridTextBoxColumn1
		{
			get
			{
				return _DataGridTextBoxColumn1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_DataGridTextBoxColumn1 != null)
				{
				}
				_DataGridTextBoxColumn1 = value;
				if (_DataGridTextBoxColumn1 != null)
				{
				}
			}
		}
		internal virtual System.Windows.Forms.DataGridTextBoxColumn DataGridTextBoxColumn2
		{
			get
			{
				return _DataGridTextBoxColumn2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_DataGridTextBoxColumn2 != null)
				{
				}
				_DataGridTextBoxColumn2 = value;
				if (_DataGridTextBoxColumn2 != null)
				{
				}
			}
		}
		internal virtual System.Windows.Forms.DataGridTextBoxColumn DataGridTextBoxColumn3
		{
			get
			{
				return _DataGridTextBoxColumn3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_DataGridTextBoxColumn3 != null)
				{
				}
				_DataGridTextBoxColumn3 = value;
				if (_DataGridTextBoxColumn3 != null)
				{
				}
			}
		}
		internal virtual System.Windows.Forms.DataGridTextBoxColumn DataGridTextBoxColumn4
		{
			get
			{
				return _DataGridTextBoxColumn4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_DataGridTextBoxColumn4 != null)
				{
				}
				_DataGridTextBoxColumn4 = value;
				if (_DataGridTextBoxColumn4 != null)
				{
				}
			}
		}
		internal virtual System.Windows.Forms.DataGridTextBoxColumn DataGridTextBoxColumn5
		{
			get
			{
				return _DataGridTextBoxColumn5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_DataGridTextBoxColumn5 != null)
				{
				}
				_DataGridTextBoxColumn5 = value;
				if (_DataGridTextBoxColumn5 != null)
				{
				}
			}
		}
		internal virtual System.Windows.Forms.DataGridTextBoxColumn DataGridTextBoxColumn6
		{
			get
			{
				return _DataGridTextBoxColumn6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_DataGridTextBoxColumn6 != null)
				{
				}
				_DataGridTextBoxColumn6 = value;
				if (_DataGridTextBoxColumn6 != null)
				{
				}
			}
		}
		/// <summary>
		/// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the property setting, so the
		/// grids and datasets apply their settings once, at the end.
		/// </summary>
		[DebuggerStepThrough]private void InitializeComponent()
		{
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.dgrRoom = new System.Windows.Forms.DataGrid();
			this.cboRoom = new System.Windows.Forms.ComboBox();
			this.DsRooms1 = new dsRooms();
			this.Label1 = new System.Windows.Forms.Label();
			this.dgrReservations = new System.Windows.Forms.DataGrid();
			this.conRooms = new System.Data.SqlClient.SqlConnection();
			this.daRooms = new System.Data.SqlClient.SqlDataAdapter();
			this.SqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.SqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.SqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.SqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.SqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.SqlInsertCommand2 = new System.Data.SqlClient.SqlCommand();
			this.SqlUpdateCommand2 = new System.Data.SqlClient.SqlCommand();
			this.SqlDeleteCommand2 = new System.Data.SqlClient.SqlCommand();
			this.daReservations = new System.Data.SqlClient.SqlDataAdapter();
			this.DsReservations1 = new dsReservations();
			this.DataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.DataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.DataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.DataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.DataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.DataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.DataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)this.dgrRoom).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.DsRooms1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.dgrReservations).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.DsReservations1).BeginInit();
			this.SuspendLayout();
			//
			//dgrRoom
			//
			this.dgrRoom.DataMember = "";
			this.dgrRoom.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgrRoom.Location = new System.Drawing.Point(16, 64);
			this.dgrRoom.Name = "dgrRoom";
			this.dgrRoom.Size = new System.Drawing.Size(568, 80);
			this.dgrRoom.TabIndex = 0;
			//
			//cboRoom
			//
			this.cboRoom.DataSource = this.DsRooms1.Rooms;
			this.cboRoom.DisplayMember = "Room";
			this.cboRoom.Location = new System.Drawing.Point(112, 24);
			this.cboRoom.Name = "cboRoom";
			this.cboRoom.Size = new System.Drawing.Size(184, 21);
			this.cboRoom.TabIndex = 1;
			this.cboRoom.ValueMember = "Room";
			//
			//DsRooms1
			//
			this.DsRooms1.DataSetName = "dsRooms";
			this.DsRooms1.Locale = new System.Globalization.CultureInfo("en-US");
			//
			//Label1
			//
			this.Label1.Location = new System.Drawing.Point(16, 24);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(80, 24);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "Room choice:";
			this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//dgrReservations
			//
			this.dgrReservations.DataMember = "";
			this.dgrReservations.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgrReservations.Location = new System.Drawing.Point(16, 160);
			this.dgrReservations.Name = "dgrReservations";
			this.dgrReservations.Size = new System.Drawing.Size(568, 184);
			this.dgrReservations.TabIndex = 3;
			this.dgrReservations.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {this.DataGridTableStyle1});
			//
			//conRooms
			//
			this.conRooms.ConnectionString = ((string)(configurationAppSettings.GetValue("conRooms.ConnectionString", typeof(string))));
			//
			//daRooms
			//
			this.daRooms.DeleteCommand = this.SqlDeleteCommand1;
			this.daRooms.InsertCommand = this.SqlInsertCommand1;
			this.daRooms.SelectCommand = this.SqlSelectCommand1;
			this.daRooms.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {new System.Data.Common.DataTableMapping("Table", "Rooms", new System.Data.Common.DataColumnMapping[] {new System.Data.Common.DataColumnMapping("Room", "Room"), new System.Data.Common.DataColumnMapping("BedCode", "BedCode"), new System.Data.Common.DataColumnMapping("Jacuzzi", "Jacuzzi"), new System.Data.Common.DataColumnMapping("Private Access", "Private Access"), new System.Data.Common.DataColumnMapping("Fireplace", "Fireplace")})});
			this.daRooms.UpdateCommand = this.SqlUpdateCommand1;
			//
			//SqlDeleteCommand1
			//
			this.SqlDeleteCommand1.CommandText = "DELETE FROM Rooms WHERE (Room = @Original_Room) AND (BedCode = @Original_BedCode " + "OR @Original_BedCode IS NULL AND BedCode IS NULL) AND (Fireplace = @Original_Fire" + "place) AND (Jacuzzi = @Original_Jacuzzi) AND ([Private Access] = @Original_Privat" + "e_Access)";
			this.SqlDeleteCommand1.Connection = this.conRooms;
			this.SqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Room", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Room", System.Data.DataRowVersion.Original, null));
			this.SqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_BedCode", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "BedCode", System.Data.DataRowVersion.Original, null));
			this.SqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Fireplace", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Fireplace", System.Data.DataRowVersion.Original, null));
			this.SqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Jacuzzi", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Jacuzzi", System.Data.DataRowVersion.Original, null));
			this.SqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Private_Access", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Private Access", System.Data.DataRowVersion.Original, null));
			//
			//SqlInsertCommand1
			//
			this.SqlInsertCommand1.CommandText = "INSERT INTO Rooms(Room, BedCode, Jacuzzi, [Private Access], Fireplace) VALUES (@R" + "oom, @BedCode, @Jacuzzi, @Param1, @Fireplace); SELECT Room, BedCode, Jacuzzi, [Priva" + "te Access], Fireplace FROM Rooms WHERE (Room = @Room)";
			this.SqlInsertCommand1.Connection = this.conRooms;
			this.SqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Room", System.Data.SqlDbType.NVarChar, 10, "Room"));
			this.SqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BedCode", System.Data.SqlDbType.NVarChar, 50, "BedCode"));
			this.SqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Jacuzzi", System.Data.SqlDbType.Bit, 1, "Jacuzzi"));
			this.SqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param1", System.Data.SqlDbType.Bit, 1, "Private Access"));
			this.SqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fireplace", System.Data.SqlDbType.Bit, 1, "Fireplace"));
			//
			//SqlSelectCommand1
			//
			this.SqlSelectCommand1.CommandText = "SELECT Room, BedCode, Jacuzzi, [Private Access], Fireplace FROM Rooms";
			this.SqlSelectCommand1.Connection = this.conRooms;
			//
			//SqlUpdateCommand1
			//
			this.SqlUpdateCommand1.CommandText = "UPDATE Rooms SET Room = @Room, BedCode = @BedCode, Jacuzzi = @Jacuzzi, [Private A" + "ccess] = @Param2, Fireplace = @Fireplace WHERE (Room = @Original_Room) AND (BedCo" + "de = @Original_BedCode OR @Original_BedCode IS NULL AND BedCode IS NULL) AND (Fir" + "eplace = @Original_Fireplace) AND (Jacuzzi = @Original_Jacuzzi) AND ([Private Acce" + "ss] = @Original_Private_Access); SELECT Room, BedCode, Jacuzzi, [Private Access], F" + "ireplace FROM Rooms WHERE (Room = @Room)";
			this.SqlUpdateCommand1.Connection = this.conRooms;
			this.SqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Room", System.Data.SqlDbType.NVarChar, 10, "Room"));
			this.SqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BedCode", System.Data.SqlDbType.NVarChar, 50, "BedCode"));
			this.SqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Jacuzzi", System.Data.SqlDbType.Bit, 1, "Jacuzzi"));
			this.SqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param2", System.Data.SqlDbType.Bit, 1, "Private Access"));
			this.SqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fireplace", System.Data.SqlDbType.Bit, 1, "Fireplace"));
			this.SqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Room", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Room", System.Data.DataRowVersion.Original, null));
			this.SqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_BedCode", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "BedCode", System.Data.DataRowVersion.Original, null));
			this.SqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Fireplace", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Fireplace", System.Data.DataRowVersion.Original, null));
			this.SqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Jacuzzi", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Jacuzzi", System.Data.DataRowVersion.Original, null));
			this.SqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Private_Access", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Private Access", System.Data.DataRowVersion.Original, null));
			//
			//SqlSelectCommand2
			//
			this.SqlSelectCommand2.CommandText = "SELECT Guest, Room, Arrival, Departure, CreditCardNumber, Card FROM Reservations";
			this.SqlSelectCommand2.Connection = this.conRooms;
			//
			//SqlInsertCommand2
			//
			this.SqlInsertCommand2.CommandText = "INSERT INTO Reservations(Guest, Room, Arrival, Departure, CreditCardNumber, Card)" + " VALUES (@Guest, @Room, @Arrival, @Departure, @CreditCardNumber, @Card); SELECT " + "Guest, Room, Arrival, Departure, CreditCardNumber, Card FROM Reservations WHERE" + " (Arrival = @Arrival) AND (Guest = @Guest)";
			this.SqlInsertCommand2.Connection = this.conRooms;
			this.SqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Guest", System.Data.SqlDbType.NVarChar, 50, "Guest"));
			this.SqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Room", System.Data.SqlDbType.NVarChar, 50, "Room"));
			this.SqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Arrival", System.Data.SqlDbType.DateTime, 8, "Arrival"));
			this.SqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Departure", System.Data.SqlDbType.DateTime, 8, "Departure"));
			this.SqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreditCardNumber", System.Data.SqlDbType.NVarChar, 50, "CreditCardNumber"));
			this.SqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Card", System.Data.SqlDbType.NVarChar, 50, "Card"));
			//
			//SqlUpdateCommand2
			//
			this.SqlUpdateCommand2.CommandText = "UPDATE Reservations SET Guest = @Guest, Room = @Room, Arrival = @Arrival, Depart" + "ure = @Departure, CreditCardNumber = @CreditCardNumber, Card = @Card WHERE (Arr" + "ival = @Original_Arrival) AND (Guest = @Original_Guest) AND (Card = @Original_Car" + "d OR @Original_Card IS NULL AND Card IS NULL) AND (CreditCardNumber = @Original_C" + "reditCardNumber OR @Original_CreditCardNumber IS NULL AND CreditCardNumber IS NUL" + "L) AND (Departure = @Original_Departure OR @Original_Departure IS NULL AND Depart" + "ure IS NULL) AND (Room = @Original_Room OR @Original_Room IS NULL AND Room IS NUL" + "L); SELECT Guest, Room, Arrival, Departure, CreditCardNumber, Card FROM Reservatio" + "ns WHERE (Arrival = @Arrival) AND (Guest = @Guest)";
			this.SqlUpdateCommand2.Connection = this.conRooms;
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Guest", System.Data.SqlDbType.NVarChar, 50, "Guest"));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Room", System.Data.SqlDbType.NVarChar, 50, "Room"));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Arrival", System.Data.SqlDbType.DateTime, 8, "Arrival"));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Departure", System.Data.SqlDbType.DateTime, 8, "Departure"));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreditCardNumber", System.Data.SqlDbType.NVarChar, 50, "CreditCardNumber"));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Card", System.Data.SqlDbType.NVarChar, 50, "Card"));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Arrival", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Arrival", System.Data.DataRowVersion.Original, null));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Guest", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Guest", System.Data.DataRowVersion.Original, null));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Card", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Card", System.Data.DataRowVersion.Original, null));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_CreditCardNumber", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "CreditCardNumber", System.Data.DataRowVersion.Original, null));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Departure", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Departure", System.Data.DataRowVersion.Original, null));
			this.SqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Room", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Room", System.Data.DataRowVersion.Original, null));
			//
			//SqlDeleteCommand2
			//
			this.SqlDeleteCommand2.CommandText = "DELETE FROM Reservations WHERE (Arrival = @Original_Arrival) AND (Guest = @Origin" + "al_Guest) AND (Card = @Original_Card OR @Original_Card IS NULL AND Card IS NULL" + ") AND (CreditCardNumber = @Original_CreditCardNumber OR @Original_CreditCardNumb" + "er IS NULL AND CreditCardNumber IS NULL) AND (Departure = @Original_Departure O" + "R @Original_Departure IS NULL AND Departure IS NULL) AND (Room = @Original_Room " + "OR @Original_Room IS NULL AND Room IS NULL)";
			this.SqlDeleteCommand2.Connection = this.conRooms;
			this.SqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Arrival", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Arrival", System.Data.DataRowVersion.Original, null));
			this.SqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Guest", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Guest", System.Data.DataRowVersion.Original, null));
			this.SqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Card", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Card", System.Data.DataRowVersion.Original, null));
			this.SqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_CreditCardNumber", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "CreditCardNumber", System.Data.DataRowVersion.Original, null));
			this.SqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Departure", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Departure", System.Data.DataRowVersion.Original, null));
			this.SqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Room", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, (byte)0, (byte)0, "Room", System.Data.DataRowVersion.Original, null));
			//
			//daReservations
			//
			this.daReservations.DeleteCommand = this.SqlDeleteCommand2;
			this.daReservations.InsertCommand = this.SqlInsertCommand2;
			this.daReservations.SelectCommand = this.SqlSelectCommand2;
			this.daReservations.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {new System.Data.Common.DataTableMapping("Table", "Reservations", new System.Data.Common.DataColumnMapping[] {new System.Data.Common.DataColumnMapping("Guest", "Guest"), new System.Data.Common.DataColumnMapping("Room", "Room"), new System.Data.Common.DataColumnMapping("Arrival", "Arrival"), new System.Data.Common.DataColumnMapping("Departure", "Departure"), new System.Data.Common.DataColumnMapping("CreditCardNumber", "CreditCardNumber"), new System.Data.Common.DataColumnMapping("Card", "Card")})});
			this.daReservations.UpdateCommand = this.SqlUpdateCommand2;
			//
			//DsReservations1
			//
			this.DsReservations1.DataSetName = "dsReservations";
			this.DsReservations1.Locale = new System.Globalization.CultureInfo("en-US");
			//
			//DataGridTableStyle1
			//
			this.DataGridTableStyle1.DataGrid = this.dgrReservations;
			this.DataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {this.DataGridTextBoxColumn1, this.DataGridTextBoxColumn2, this.DataGridTextBoxColumn3, this.DataGridTextBoxColumn4, this.DataGridTextBoxColumn5, this.DataGridTextBoxColumn6});
			this.DataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.DataGridTableStyle1.MappingName = "Reservations";
			//
			//DataGridTextBoxColumn1
			//
			this.DataGridTextBoxColumn1.Format = "";
			this.DataGridTextBoxColumn1.FormatInfo = null;
			this.DataGridTextBoxColumn1.HeaderText = "Guest Name";
			this.DataGridTextBoxColumn1.MappingName = "Guest";
			this.DataGridTextBoxColumn1.Width = 75;
			//
			//DataGridTextBoxColumn2
			//
			this.DataGridTextBoxColumn2.Format = "";
			this.DataGridTextBoxColumn2.FormatInfo = null;
			this.DataGridTextBoxColumn2.HeaderText = "Room";
			this.DataGridTextBoxColumn2.MappingName = "Room";
			this.DataGridTextBoxColumn2.Width = 75;
			//
			//DataGridTextBoxColumn3
			//
			this.DataGridTextBoxColumn3.Format = "";
			this.DataGridTextBoxColumn3.FormatInfo = null;
			this.DataGridTextBoxColumn3.HeaderText = "Arrival Date";
			this.DataGridTextBoxColumn3.MappingName = "Arrival";
			this.DataGridTextBoxColumn3.Width = 75;
			//
			//DataGridTextBoxColumn4
			//
			this.DataGridTextBoxColumn4.Format = "";
			this.DataGridTextBoxColumn4.FormatInfo = null;
			this.DataGridTextBoxColumn4.HeaderText = "Departure Date";
			this.DataGridTextBoxColumn4.MappingName = "Departure";
			this.DataGridTextBoxColumn4.Width = 115;
			//
			//DataGridTextBoxColumn5
			//
			this.DataGridTextBoxColumn5.Format = "";
			this.DataGridTextBoxColumn5.FormatInfo = null;
			this.DataGridTextBoxColumn5.HeaderText = "Credit Card Number";
			this.DataGridTextBoxColumn5.MappingName = "CreditCardNumber";
			this.DataGridTextBoxColumn5.Width = 120;
			//
			//DataGridTextBoxColumn6
			//
			this.DataGridTextBoxColumn6.Format = "";
			this.DataGridTextBoxColumn6.FormatInfo = null;
			this.DataGridTextBoxColumn6.HeaderText = "Card";
			this.DataGridTextBoxColumn6.MappingName = "Card";
			this.DataGridTextBoxColumn6.Width = 75;
			//
			//frmCottages
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 350);
			this.Controls.Add(this.dgrReservations);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.cboRoom);
			this.Controls.Add(this.dgrRoom);
			this.Name = "frmCottages";
			this.Text = "Cottage Rental";
			((System.ComponentModel.ISupportInitialize)this.dgrRoom).EndInit();
			((System.ComponentModel.ISupportInitialize)this.DsRooms1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.dgrReservations).EndInit();
			((System.ComponentModel.ISupportInitialize)this.DsReservations1).EndInit();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Backing fields for the properties above; every component is reached through its property
		/// so that the cboRoom setter can manage its event.
		/// </summary>
		private System.Windows.Forms.Label _Label1;
		private System.Data.SqlClient.SqlDataAdapter _daRooms;
		private System.Data.SqlClient.SqlCommand _SqlSelectCommand2;
		private System.Windows.Forms.ComboBox _cboRoom;
		private System.Windows.Forms.DataGridTextBoxColumn _DataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn _DataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn _DataGridTextBoxColumn4;
		private System.Data.SqlClient.SqlCommand _SqlInsertCommand2;
		private System.Data.SqlClient.SqlCommand _SqlUpdateCommand2;
		private System.Windows.Forms.DataGridTextBoxColumn _DataGridTextBoxColumn3;
		private System.Data.SqlClient.SqlCommand _SqlDeleteCommand2;
		private System.Data.SqlClient.SqlDataAdapter _daReservations;
		private System.Data.SqlClient.SqlCommand _SqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand _SqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand _SqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand _SqlDeleteCommand1;
		private System.Windows.Forms.DataGridTextBoxColumn _DataGridTextBoxColumn2;
		private dsRooms _DsRooms1;
		private dsReservations _DsReservations1;
		private System.Windows.Forms.DataGrid _dgrRoom;
		private System.Data.SqlClient.SqlConnection _conRooms;
		private System.Windows.Forms.DataGrid _dgrReservations;
		private System.Windows.Forms.DataGridTableStyle _DataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn _DataGridTextBoxColumn1;
#endregion
		/// <summary>
		/// Windows Forms needs a single-threaded apartment thread. Run blocks until the form
		/// closes.
		/// </summary>
		[STAThread]public static void Main()
		{
			Application.Run(new frmCottages());
		}

		/// <summary>
		/// Order matters here. Setting SelectedIndex to -1 raises SelectedIndexChanged while
		/// mblnListIsLoaded is still false, so the handler ignores it. Setting the flag last keeps
		/// the handler from reading SelectedValue with nothing chosen.
		/// </summary>
		private void frmCottages_Load(object sender, System.EventArgs e)
		{
			daRooms.Fill(DsRooms1);

			//Indicates that no rows are selected yet
			cboRoom.SelectedIndex = -1;
			// Under Mono the index may already read -1 after the fill while the box still shows
			// the first room, so its text is cleared too.
			cboRoom.Text = "";
			//Indicates that list of rooms is completely loaded
			mblnListIsLoaded = true;
		}

		/// <summary>
		/// False until Load has filled and reset the combo box. This guards the handler against the
		/// events raised while the box is bound and filled.
		/// </summary>
		private bool mblnListIsLoaded;
		//Indicates that the reservations have not been loaded yet
		private bool mblnFirstTime = true;

		/// <summary>
		/// Each selection rebuilds both views over the shared tables rather than changing an
		/// existing view, and replaces the grids' data sources with them.
		/// </summary>
		private void cboRoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// These views are new on every call; the previous ones are released once the grids
			// point to the new ones.
			DataView dvReservations = new DataView();
			DataView dvRoom = new DataView();

			//Display the reservations for the chosen Room Name
			if (mblnListIsLoaded)
			{
				//Load the reservations the first time a room is chosen
				if (mblnFirstTime)
				{
					daRooms.Fill(DsReservations1);
					daReservations.Fill(DsReservations1);
					// Clearing the flag means later selections filter the tables already in memory
					// instead of querying again. Reservations added in the database after this
					// point are not seen until the form is reopened.
					mblnFirstTime = false;
				}

				//RowFilter picks current room name (chooses one room name
				//to display)
				dvRoom.Table = DsRooms1.Rooms;
				// Doubling each apostrophe keeps a room name such as one containing a quote from
				// ending the filter literal early. SelectedValue is only read once the flag above
				// is set, and the flag is set only after the list is filled and the selection
				// reset.
				dvRoom.RowFilter = "Room = '" + cboRoom.SelectedValue.ToString().Replace("'", "''") + "'";
				// For a room named A1 the filter is "Room = 'A1'", so dgrRoom shows that one row.
				// It shows no rows if the name no longer matches.
				dgrRoom.DataSource = dvRoom;

				// The reservations view filters on the same room value. A room with no bookings
				// gives an empty grid, and reservations whose Room is null never match any choice.
				dvReservations.Table = DsReservations1.Reservations;
				//This uses RowFilter to choose the Reservations for the
				//current room name
				dvReservations.RowFilter = "Room = '" + cboRoom.SelectedValue.ToString().Replace("'", "''") + "'";
				// Rebinding here replaces the empty view set in the constructor, so the
				// reservations grid only ever holds rows for one room.
				dgrReservations.DataSource = dvReservations;
			}
		}
	}
}
