using System.Data;

namespace Ch4_Two_Tables_Two_Grids_and_cboBox
{
	// Typed DataSet for the Rooms table, with the columns that daRooms maps.
	public class dsRooms : System.Data.DataSet
	{
		public dsRooms() : base()
		{
			DataTable table = new DataTable("Rooms");
			table.Columns.Add("Room", typeof(string));
			table.Columns.Add("BedCode", typeof(string));
			table.Columns.Add("Jacuzzi", typeof(bool));
			table.Columns.Add("Private Access", typeof(bool));
			table.Columns.Add("Fireplace", typeof(bool));
			Tables.Add(table);
		}

		public DataTable Rooms
		{
			get
			{
				return Tables["Rooms"];
			}
		}
	}
}
