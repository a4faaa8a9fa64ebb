/*
 * Builds a DataSet that always starts with one Reservations table of six typed columns, and
 * exposes that table through a property that looks it up by name.
 */
using System;
using System.Data;

namespace Ch4_Two_Tables_Two_Grids_and_cboBox
{
	// Typed DataSet for the Reservations table, with the columns that daReservations maps.
	public class dsReservations : System.Data.DataSet
	{
		public dsReservations() : base()
		{
			// The table name must stay the same as the string the Reservations property looks up.
			DataTable table = new DataTable("Reservations");
			table.Columns.Add("Guest", typeof(string));
			table.Columns.Add("Room", typeof(string));
			table.Columns.Add("Arrival", typeof(DateTime));
			table.Columns.Add("Departure", typeof(DateTime));
			table.Columns.Add("CreditCardNumber", typeof(string));
			table.Columns.Add("Card", typeof(string));
			Tables.Add(table);
		}

		public DataTable Reservations
		{
			get
			{
				return Tables["Reservations"];
			}
		}
	}
}
