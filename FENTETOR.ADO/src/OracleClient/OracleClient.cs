/*
 * Binds the generic command wrapper to the Oracle provider classes. SQL also adds the
 * Oracle-specific execute calls, which follow the base pattern of connecting first and disposing
 * afterwards. StoredProcedure runs a named procedure.
 */
namespace FENTETOR.ADO.OracleClient
{
	using System.Data;
	using System.Data.OracleClient;

	public class SQL : Command<OracleConnection,OracleTransaction,OracleCommand,OracleParameter,OracleParameterCollection,OracleDataReader,OracleDataAdapter>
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

		public SQL(string sql, OracleConnection connection) : base(sql,connection)
		{
		}

		public SQL(string sql, OracleConnection connection, OracleTransaction transaction) : base(sql,connection,transaction)
		{
		}

		/// <summary>
		/// Connect opens the connection, and the using block then closes it unless it was already
		/// open; rowid is filled by the provider's ExecuteOracleNonQuery.
		/// </summary>
		public int ExecuteOracleNonQuery(out OracleString rowid)
		{
			this.Connect();

			using(this)
			{
				return this.m_command.ExecuteOracleNonQuery(out rowid);
			}
		}

		/// <summary>
		/// The result comes back as the provider's Oracle type rather than a plain .NET value, with
		/// the same connect and close rules.
		/// </summary>
		public object ExecuteOracleScalar()
		{
			this.Connect();

			using(this)
			{
				return this.m_command.ExecuteOracleScalar();
			}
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

		public	StoredProcedure(string name, OracleConnection connection) : base(name,connection)
		{
			this.m_command.CommandType = CommandType.StoredProcedure;
		}

		public	StoredProcedure(string name, OracleConnection connection, OracleTransaction transaction) : base(name,connection,transaction)
		{
			this.m_command.CommandType = CommandType.StoredProcedure;
		}
	}
}
