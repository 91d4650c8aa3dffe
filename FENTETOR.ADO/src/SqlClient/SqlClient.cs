/*
 * Binds the generic command wrapper to the SQL Server provider classes. SQL also adds an XML
 * reader call, and StoredProcedure runs a named procedure.
 */
namespace FENTETOR.ADO.SqlClient
{
	using System.Data;
	using System.Data.SqlClient;
	using System.Xml;

	public class SQL : Command<SqlConnection,SqlTransaction,SqlCommand,SqlParameter,SqlParameterCollection,SqlDataReader,SqlDataAdapter>
	{
		public SQL()
		{
		}

		public SQL(string sql) : base(sql)
		{
		}

		public SQL(string sql, string connectionString) : base(sql,connectionString)
		{
		}

		public SQL(string sql, SqlConnection connection) : base(sql,connection)
		{
		}

		public SQL(string sql, SqlConnection connection, SqlTransaction transaction) : base(sql,connection,transaction)
		{
		}

		/// <summary>
		/// Unlike the other execute calls, this does not dispose the object, so a connection opened
		/// by Connect stays open after the XmlReader is read until Dispose is called.
		/// </summary>
		public XmlReader ExecuteXmlReader()
		{
			this.Connect();
			return this.m_command.ExecuteXmlReader();
		}
	}

	public class StoredProcedure : SQL
	{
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

		public	StoredProcedure(string name, SqlConnection connection) : base(name,connection)
		{
			this.m_command.CommandType = CommandType.StoredProcedure;
		}

		public	StoredProcedure(string name, SqlConnection connection, SqlTransaction transaction) : base(name,connection,transaction)
		{
			this.m_command.CommandType = CommandType.StoredProcedure;
		}
	}
}
