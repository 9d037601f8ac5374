using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;

namespace Licensing
{
	/// <summary>
	/// The comments database: an OLE DB (Access) file in the data folder, named by the
	/// connection string "PhotoDatabase" in app.config. A missing file is created, and its tables
	/// are made by Database.sql.
	/// </summary>
	internal static class Database
	{
		private static OleDbConnection connection = null;

		/// <summary>
		/// The open connection; it is opened again after CloseDBConnection. Mono has no OLE DB,
		/// and a connection that failed there ends the process when it is finalized, so there it
		/// fails before one is built.
		/// </summary>
		public static OleDbConnection Connection
		{
			get
			{
				if (connection == null)
				{
					if (Type.GetType("Mono.Runtime") != null)
					{
						throw new NotSupportedException("The comments database needs OLE DB, which this platform does not have.");
					}
					string connectionString = ConfigurationManager.ConnectionStrings["PhotoDatabase"].ConnectionString.Replace("|DataFolder|", AppSettings.DataFolder);
					if (!File.Exists(new OleDbConnectionStringBuilder(connectionString).DataSource))
					{
						// OLE DB opens no file that is missing: ADOX's catalog creates it, and its
						// connection is closed so that the file can be opened here.
						object catalog = Activator.CreateInstance(Type.GetTypeFromProgID("ADOX.Catalog", true));
						object created = catalog.GetType().InvokeMember("Create", BindingFlags.InvokeMethod, null, catalog, new object[] { connectionString });
						created.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, created, null);
					}
					connection = new OleDbConnection(connectionString);
					connection.Open();
					if (connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, "Images", null }).Rows.Count == 0)
					{
						CreateTables();
					}
				}
				return connection;
			}
		}

		/// <summary>
		/// Runs the statements of Database.sql, one per ";".
		/// </summary>
		private static void CreateTables()
		{
			string sql = File.ReadAllText(Path.Combine(System.Windows.Forms.Application.StartupPath, "Database.sql"));
			foreach (string statement in sql.Split(';'))
			{
				if (statement.Trim() != "")
				{
					using (OleDbCommand cmd = new OleDbCommand(statement, connection))
					{
						cmd.ExecuteNonQuery();
					}
				}
			}
		}

		public static void CloseDBConnection()
		{
			if (connection != null)
			{
				connection.Close();
				connection = null;
			}
		}

		public static DataTable RetrieveTableData(string sql)
		{
			DataTable dt = new DataTable();
			using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, Connection))
			{
				adapter.Fill(dt);
			}
			return dt;
		}

		/// <summary>
		/// Doubles the single quotes of a value put between quotes in SQL.
		/// </summary>
		public static string FixSqlLikeQueryString(string s)
		{
			return s.Replace("'", "''");
		}
	}
}
