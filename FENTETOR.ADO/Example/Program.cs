namespace FENTETOR.ADO.Example
{
	using System;
	using System.Data;
	using FENTETOR.ADO.Odbc;

	/// <summary>
	/// Runs SQL through the Odbc binding and prints the rows of the named table from ExecuteDataSet.
	/// Usage: mono FENTETOR.ADO.Example.exe "Driver={PostgreSQL Unicode};Server=...;Database=...;Uid=...;Pwd=...;"
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			if(args.Length!=1)
			{
				Console.Error.WriteLine("Usage: FENTETOR.ADO.Example.exe <ODBC connection string>");
				return 2;
			}

			var sql = new SQL("SELECT n, CAST(? AS text) || n AS label FROM generate_series(1, ?) AS n", args[0]);
			sql.Parameters.AddWithValue("prefix", "row ");
			sql.Parameters.AddWithValue("count", 3);

			foreach(DataRow row in sql.ExecuteDataSet("Numbers").Tables["Numbers"].Rows)
				Console.WriteLine("{0}\t{1}", row["n"], row["label"]);
			return 0;
		}
	}
}
