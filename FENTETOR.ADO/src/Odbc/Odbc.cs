/*
 * Binds the generic command wrapper to the ODBC provider classes, giving SQL for text commands and
 * StoredProcedure for named procedures, both with the same constructor forms.
 */
namespace FENTETOR.ADO.Odbc
{
	using System.Data;
	using System.Data.Odbc;

	public class SQL : Command<OdbcConnection,OdbcTransaction,OdbcCommand,OdbcParameter,OdbcParameterCollection,OdbcDataReader,OdbcDataAdapter>
	{
		public	SQL()
		{
		}

		public	SQL(string sql) : base(sql)
		{
		}

		public	SQL(string sql, string connectionString) : base(sql,connectionString)
		{
		}

		public	SQL(string sql, OdbcConnection connection) : base(sql,connection)
		{
		}

		public	SQL(string sql, OdbcConnection connection, OdbcTransaction transaction) : base(sql,connection,transaction)
		{
		}
	}

	public class StoredProcedure : SQL
	{
		/// <summary>
		/// Chains with an empty name so that CommandType is still set; CommandText must be assigned
		/// before executing.
		/// </summary>
		public	StoredProcedure() : this("")
		{
		}

		public	StoredProcedure(string name) : base(name)
		{
			// Runs after the base constructor has stored the name as CommandText, so executing
			// calls that procedure.
			this.m_command.CommandType = CommandType.StoredProcedure;
		}

		public	StoredProcedure(string name, string connectionString) : base(name,connectionString)
		{
			this.m_command.CommandType = CommandType.StoredProcedure;
		}

		public	StoredProcedure(string name, OdbcConnection connection) : base(name,connection)
		{
			this.m_command.CommandType = CommandType.StoredProcedure;
		}

		public	StoredProcedure(string name, OdbcConnection connection, OdbcTransaction transaction) : base(name,connection,transaction)
		{
			this.m_command.CommandType = CommandType.StoredProcedure;
		}
	}
}
