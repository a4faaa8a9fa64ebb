// Stand-in for SQL Server, for running and testing Cottage Rental where no SQL Server can run.
// A small TDS server: it loads the SQL scripts named on its command line into one in-memory
// SQLite database and runs in SQLite the SQL that clients send. It speaks only what Mono's
// SqlClient sends for the program's jobs: PRELOGIN (no encryption), LOGIN7 (any SQL login is
// accepted, in place of sign-in) and SQL batches.
//   dotnet SqlServer.dll [--port 1433] script.sql ...
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
	public static class Program
	{
		// TDS packet types
		private const byte SqlBatch = 0x01;
		private const byte TabularResult = 0x04;
		private const byte Login7 = 0x10;
		private const byte PreLogin = 0x12;

		// DONE status bits
		private const ushort DoneMore = 0x0001;
		private const ushort DoneError = 0x0002;
		private const ushort DoneCount = 0x0010;

		// SQL_Latin1_General_CP1_CI_AS
		private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

		// One database for every connection; SQLite work is done under its lock.
		private static SqliteConnection database;

		public static void Main(string[] args)
		{
			int port = 1433;
			database = new SqliteConnection("Data Source=:memory:");
			database.Open();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--port")
				{
					port = int.Parse(args[++i]);
					continue;
				}
				using (SqliteCommand command = database.CreateCommand())
				{
					command.CommandText = File.ReadAllText(args[i]);
					command.ExecuteNonQuery();
				}
			}

			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("SQL Server stand-in listening on localhost:" + port);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		private static void Serve(TcpClient client)
		{
			int packetSize = 4096;
			using (client)
			{
				NetworkStream stream = client.GetStream();
				try
				{
					byte type;
					byte[] message;
					while ((message = ReadMessage(stream, out type)) != null)
					{
						switch (type)
						{
							case PreLogin:
								Send(stream, PreLoginResponse(), packetSize);
								break;
							case Login7:
								// The client's packet size stands at offset 8 of LOGIN7.
								packetSize = BitConverter.ToInt32(message, 8);
								// The database asked for: its offset and length in characters at offset 68.
								string name = Encoding.Unicode.GetString(message, BitConverter.ToUInt16(message, 68), 2 * BitConverter.ToUInt16(message, 70));
								Send(stream, LoginResponse(name == "" ? "master" : name), packetSize);
								break;
							case SqlBatch:
								// ALL_HEADERS comes first; its first four bytes give its whole length.
								int headers = BitConverter.ToInt32(message, 0);
								Send(stream, Run(Encoding.Unicode.GetString(message, headers, message.Length - headers)), packetSize);
								break;
							default:
								return;
						}
					}
				}
				catch (IOException)
				{
					// The client went away.
				}
			}
		}

		// Reads the packets of one message and returns their data, or null at the end of the stream.
		private static byte[] ReadMessage(Stream stream, out byte type)
		{
			MemoryStream data = new MemoryStream();
			byte[] header = new byte[8];
			type = 0;
			while (true)
			{
				if (stream.ReadAtLeast(header, 8, false) < 8)
				{
					return null;
				}
				type = header[0];
				int length = (header[2] << 8 | header[3]) - 8;
				byte[] body = new byte[length];
				stream.ReadExactly(body, 0, length);
				data.Write(body, 0, length);
				// Status bit 1 marks the last packet of the message.
				if ((header[1] & 0x01) != 0)
				{
					return data.ToArray();
				}
			}
		}

		// Splits a tabular result into packets of at most the client's packet size.
		private static void Send(Stream stream, byte[] data, int packetSize)
		{
			int offset = 0;
			byte packetId = 1;
			do
			{
				int length = Math.Min(packetSize - 8, data.Length - offset);
				int total = length + 8;
				bool last = offset + length == data.Length;
				byte[] header = { TabularResult, (byte)(last ? 0x01 : 0x00), (byte)(total >> 8), (byte)total, 0, 0, packetId++, 0 };
				stream.Write(header, 0, 8);
				stream.Write(data, offset, length);
				offset += length;
			}
			while (offset < data.Length);
			stream.Flush();
		}

		private static byte[] PreLoginResponse()
		{
			// Option headers (token, offset, length; big-endian) then their data.
			byte[][] options = { new byte[] { 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[] { 0x00 } };
			byte[] tokens = { 0x00, 0x01, 0x02, 0x04 }; // VERSION, ENCRYPTION (not supported), INSTOPT, MARS
			MemoryStream data = new MemoryStream();
			int offset = tokens.Length * 5 + 1;
			for (int i = 0; i < tokens.Length; i++)
			{
				data.Write(new byte[] { tokens[i], (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length }, 0, 5);
				offset += options[i].Length;
			}
			data.WriteByte(0xFF);
			foreach (byte[] option in options)
			{
				data.Write(option, 0, option.Length);
			}
			return data.ToArray();
		}

		private static byte[] LoginResponse(string name)
		{
			BinaryWriter writer = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
			// ENVCHANGE: the database is the one asked for.
			byte[] change = Token(w =>
			{
				w.Write((byte)1);
				WriteBVarChar(w, name);
				WriteBVarChar(w, "master");
			});
			writer.Write((byte)0xE3);
			writer.Write((ushort)change.Length);
			writer.Write(change);
			// LOGINACK: SQL interface, TDS 7.4.
			byte[] ack = Token(w =>
			{
				w.Write((byte)1);
				w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
				WriteBVarChar(w, "Microsoft SQL Server");
				w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
			});
			writer.Write((byte)0xAD);
			writer.Write((ushort)ack.Length);
			writer.Write(ack);
			WriteDone(writer, 0, 0, 0);
			return ((MemoryStream)writer.BaseStream).ToArray();
		}

		// Runs a batch in SQLite and answers each result set with COLMETADATA, ROW tokens and DONE.
		private static byte[] Run(string sql)
		{
			BinaryWriter writer = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
			lock (database)
			{
				try
				{
					using (SqliteCommand command = database.CreateCommand())
					{
						command.CommandText = sql;
						using (SqliteDataReader reader = command.ExecuteReader())
						{
							do
							{
								if (reader.FieldCount > 0)
								{
									WriteResult(writer, reader);
								}
							}
							while (reader.NextResult());
							WriteDone(writer, (ushort)(reader.RecordsAffected >= 0 ? DoneCount : 0), 0, Math.Max(reader.RecordsAffected, 0));
						}
					}
				}
				catch (SqliteException e)
				{
					byte[] error = Token(w =>
					{
						w.Write(50000);
						w.Write((byte)1);
						w.Write((byte)16);
						w.Write((ushort)e.Message.Length);
						w.Write(Encoding.Unicode.GetBytes(e.Message));
						WriteBVarChar(w, "localhost");
						WriteBVarChar(w, "");
						w.Write(1);
					});
					writer.Write((byte)0xAA);
					writer.Write((ushort)error.Length);
					writer.Write(error);
					WriteDone(writer, DoneError, 0, 0);
				}
			}
			return ((MemoryStream)writer.BaseStream).ToArray();
		}

		private static void WriteResult(BinaryWriter writer, SqliteDataReader reader)
		{
			// Each column's type is read from its declared type: bit, datetime, or else nvarchar.
			DataTable schema = reader.GetSchemaTable();
			string[] types = new string[reader.FieldCount];
			writer.Write((byte)0x81);
			writer.Write((ushort)reader.FieldCount);
			for (int i = 0; i < reader.FieldCount; i++)
			{
				types[i] = reader.GetDataTypeName(i).ToLowerInvariant();
				writer.Write(0); // UserType
				writer.Write((ushort)0x0001); // nullable
				if (types[i] == "bit")
				{
					writer.Write(new byte[] { 0x68, 1 });
				}
				else if (types[i] == "datetime")
				{
					writer.Write(new byte[] { 0x6F, 8 });
				}
				else
				{
					writer.Write((byte)0xE7);
					writer.Write((ushort)(2 * DeclaredLength(schema.Rows[i])));
					writer.Write(Collation);
				}
				WriteBVarChar(writer, reader.GetName(i));
			}

			long rows = 0;
			while (reader.Read())
			{
				writer.Write((byte)0xD1);
				for (int i = 0; i < reader.FieldCount; i++)
				{
					bool isNull = reader.IsDBNull(i);
					if (types[i] == "bit")
					{
						writer.Write(isNull ? new byte[] { 0 } : new byte[] { 1, (byte)(reader.GetBoolean(i) ? 1 : 0) });
					}
					else if (types[i] == "datetime")
					{
						if (isNull)
						{
							writer.Write((byte)0);
							continue;
						}
						// Days since 1900-01-01, then three-hundredths of a second since midnight.
						DateTime value = reader.GetDateTime(i);
						writer.Write((byte)8);
						writer.Write((int)(value.Date - new DateTime(1900, 1, 1)).TotalDays);
						writer.Write((uint)Math.Round(value.TimeOfDay.TotalMilliseconds * 0.3));
					}
					else if (isNull)
					{
						writer.Write((ushort)0xFFFF);
					}
					else
					{
						byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
						writer.Write((ushort)text.Length);
						writer.Write(text);
					}
				}
				rows++;
			}
			WriteDone(writer, DoneCount | DoneMore, 0xC1, rows);
		}

		// The n of a column declared nvarchar(n), looked up in its table; 4000 where there is none.
		private static int DeclaredLength(DataRow column)
		{
			if (column["BaseTableName"] is string table && column["BaseColumnName"] is string name)
			{
				using (SqliteCommand command = database.CreateCommand())
				{
					command.CommandText = "SELECT type FROM pragma_table_info($table) WHERE name = $name";
					command.Parameters.AddWithValue("$table", table);
					command.Parameters.AddWithValue("$name", name);
					string type = command.ExecuteScalar() as string ?? "";
					int open = type.IndexOf('(');
					if (open >= 0 && int.TryParse(type.Substring(open + 1).TrimEnd(')', ' '), out int length) && length <= 4000)
					{
						return length;
					}
				}
			}
			return 4000;
		}

		private static void WriteDone(BinaryWriter writer, ushort status, ushort command, long rows)
		{
			writer.Write((byte)0xFD);
			writer.Write(status);
			writer.Write(command);
			writer.Write(rows);
		}

		private static void WriteBVarChar(BinaryWriter writer, string text)
		{
			writer.Write((byte)text.Length);
			writer.Write(Encoding.Unicode.GetBytes(text));
		}

		// The bytes that one token's body writes, so that its length can come first.
		private static byte[] Token(Action<BinaryWriter> write)
		{
			MemoryStream body = new MemoryStream();
			write(new BinaryWriter(body, Encoding.Unicode));
			return body.ToArray();
		}
	}
}
