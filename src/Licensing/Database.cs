using System.Data;
using System.Data.OleDb;

namespace Licensing
{
	// SKELETON: to be written
	internal static class Database
	{
		public static OleDbConnection Connection { get { throw new System.NotImplementedException(); } }
		public static void CloseDBConnection() { }
		public static DataTable RetrieveTableData(string sql) { throw new System.NotImplementedException(); }
		public static string FixSqlLikeQueryString(string s) { return s; }
	}
}
