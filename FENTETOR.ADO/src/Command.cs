/*
 * Wraps a provider's ADO.NET command so one object carries the SQL text, the way to reach the
 * database and the execute calls, with the provider fixed by the generic type arguments. Connect
 * opens a connection on demand, either a new one built from ConnectionString or the one assigned
 * to the command, and records whether that connection was already open. Execute calls that return
 * finished results run inside using(this), so Dispose then closes only a connection this object
 * opened. Reader calls leave closing to the reader, and Prepare leaves its connection open for the
 * next call.
 */
namespace FENTETOR.ADO
{
	using System;
	using System.Data;

	/// <summary>
	/// Adds a connection string and result-shaping calls (DataSet, string, int) to the standard
	/// IDbCommand contract.
	/// </summary>
	public interface ICommand : IDbCommand, IDisposable
	{
//		Data

		string ConnectionString
		{
			get;
			set;
		}

//		Execution

		DataSet					ExecuteDataSet(params string[] tables);
		/// <summary>
		/// Fills the caller's DataSet, typed or not, and returns that same instance.
		/// </summary>
		DataSetClass			ExecuteDataSet<DataSetClass>(DataSetClass ds, params string[] tables) where DataSetClass : DataSet;
		string					ExecuteString();
		int						ExecuteInt();
	}

	/// <summary>
	/// The new() constraints let Connect and ExecuteDataSet create the provider's connection,
	/// command and adapter, and the class constraints let the typed properties cast the inner
	/// command's members to the provider classes.
	/// </summary>
	public class Command<ConnectionClass, TransactionClass, CommandClass, ParameterClass, ParameterCollectionClass, DataReaderClass, DataAdapterClass> : ICommand
																				where ConnectionClass		: class, IDbConnection,new()
																				where TransactionClass		: class, IDbTransaction
																				where CommandClass			: class, IDbCommand,new()
																				where ParameterClass		: class, IDbDataParameter
																				where ParameterCollectionClass : class, IDataParameterCollection
																				where DataReaderClass		: class, IDataReader
																				where DataAdapterClass		: class, IDbDataAdapter, new()
	{
		protected bool		m_connectionWasOpen=false;

		protected bool		m_prepared=false;

		protected CommandClass m_command = new CommandClass();

		string m_connectionString=null;

//		Create/Destroy

		public	Command()
		{
		}

		public	Command(string sql)
		{
			this.m_command.CommandText = sql;
		}

		public	Command(string sql, string connectionString) : this(sql)
		{
			this.ConnectionString = connectionString;
		}

		public	Command(string sql, ConnectionClass connection) : this(sql)
		{
			this.m_command.Connection = connection;
		}

		public	Command(string sql, ConnectionClass connection, TransactionClass transaction) : this(sql,connection)
		{
			this.m_command.Transaction = transaction;
		}

//		Public Methods

		#region ICommand Members

		#region IDbCommand Members

		public string CommandText
		{
			get
			{
				return m_command.CommandText;
			}
			set
			{
				m_command.CommandText=value;
			}
		}

		public CommandType CommandType
		{
			get
			{
				return m_command.CommandType;
			}
			set
			{
				m_command.CommandType=value;
			}
		}

		public int CommandTimeout
		{
			get
			{
				return this.m_command.CommandTimeout;
			}
			set
			{
				this.m_command.CommandTimeout=value;
			}
		}

		public string ConnectionString
		{
			get
			{
				return m_connectionString;
			}
			set
			{
				m_connectionString=value;
			}
		}

		public ConnectionClass Connection
		{
			get
			{
				return (ConnectionClass)this.m_command.Connection;
			}
		}

		IDbConnection IDbCommand.Connection
		{
			get
			{
				return this.m_command.Connection;
			}
			set
			{
				this.m_command.Connection=value;
			}
		}

		public TransactionClass Transaction
		{
			get
			{
				return (TransactionClass)this.m_command.Transaction;
			}
		}

		IDbTransaction IDbCommand.Transaction
		{
			get
			{
				return this.m_command.Transaction;
			}
			set
			{
				this.m_command.Transaction=value;
			}
		}

		public ParameterCollectionClass Parameters
		{
			get
			{
				return (ParameterCollectionClass)this.m_command.Parameters;
			}
		}

		IDataParameterCollection IDbCommand.Parameters
		{
			get
			{
				return this.m_command.Parameters;
			}
		}

		public UpdateRowSource UpdatedRowSource
		{
			get
			{
				return this.m_command.UpdatedRowSource;
			}
			set
			{
				this.m_command.UpdatedRowSource=value;
			}
		}

		protected virtual void Connect()
		{
			// The connection that Prepare opened serves the next call as it stands.
			if(this.m_prepared && this.m_command.Connection.State!=ConnectionState.Closed)
				return;

			// Reset on every call, so a flag left by an earlier call cannot keep Dispose from
			// closing a connection opened now.
			m_connectionWasOpen=false;

			if(this.m_connectionString==null)
			{
				if(this.m_command.Connection==null)
				{
					throw new NullReferenceException("Both ConnectionString and Connection are null; one of them is required for database connectivity.");
				}
				else
				{
					// A closed connection is opened here and, with the flag left false, is closed
					// again by Dispose; a connection the caller already opened is marked so that
					// Dispose leaves it open.
					if(this.m_command.Connection.State==ConnectionState.Closed)
					{
						this.m_command.Connection.Open();
					}
					else
					{
						m_connectionWasOpen=true;
					}
				}
			}
			else
			{
				// A set connection string takes priority: each call builds and opens a fresh
				// connection, replacing any connection given to a constructor or through the
				// interface.
				this.m_command.Connection = new ConnectionClass();
				this.m_command.Connection.ConnectionString = m_connectionString;
				this.m_command.Connection.Open();
			}
		}

		public virtual void Dispose()
		{
			if(this.m_command.Connection!=null)
			{
				if(!this.m_connectionWasOpen && this.m_command.Connection.State!=ConnectionState.Closed)
				{
					this.m_command.Connection.Close();
				}
			}
		}

		public DataReaderClass ExecuteReader()
		{
			return (DataReaderClass)((IDbCommand)this).ExecuteReader();
		}

		IDataReader IDbCommand.ExecuteReader()
		{
			this.Connect();
			// The flag is false when Connect opened the connection, and CloseConnection then makes
			// closing the returned reader close that connection too.
			return this.m_command.ExecuteReader(this.m_connectionWasOpen?
				CommandBehavior.Default : CommandBehavior.CloseConnection);
		}

		IDataReader IDbCommand.ExecuteReader(CommandBehavior behavior)
		{
			this.Connect();
			// The caller's behavior is passed unchanged, so a connection opened here stays open
			// after the reader closes unless that behavior includes CloseConnection or Dispose is
			// called.
			return this.m_command.ExecuteReader(behavior);
		}

		public DataSet ExecuteDataSet(params string[] tables)
		{
			return ExecuteDataSet(new DataSet(),tables);
		}

		public DataSetClass ExecuteDataSet<DataSetClass>(DataSetClass ds, params string[] tables) where DataSetClass : DataSet
		{
			if (ds==null)
				throw new ArgumentNullException("ds");

			var da = new DataAdapterClass();
			da.SelectCommand = this.m_command;

			if (tables != null)
			{
				var mappings = da.TableMappings;
				// Names are mapped in order to the adapter's default result-set names. With tables
				// {"Orders","Lines"}, "Table" maps to Orders; the count is then 1, so "Table1"
				// maps to Lines. A null array adds no mappings.
				var tableName = "Table";
				foreach (string table in tables)
				{
					mappings.Add(tableName,table);
					tableName = "Table" + mappings.Count;
				}
			}

			this.Connect();
			using(this)
			{
				da.Fill(ds);
				return ds;
			}
		}

		public object ExecuteScalar()
		{
			this.Connect();
			using(this)
			{
				return this.m_command.ExecuteScalar();
			}
		}

		public string ExecuteString()
		{
			var o = this.ExecuteScalar();

			// A null scalar, as when no row comes back, gives null; any other value is returned
			// through its ToString.
			if(o!=null)
				return o.ToString();
			else
				return null;
		}

		public int ExecuteInt()
		{
			var o = this.ExecuteScalar();

			// Conversion failures (DBNull, non-numeric text, values beyond the int range) are
			// swallowed and give 0, and null also converts to 0; errors from ExecuteScalar itself
			// still propagate.
			try
			{
				return Convert.ToInt32(o);
			}
			catch
			{
			}

			return 0;
		}

		public int ExecuteNonQuery()
		{
			this.Connect();
			using(this)
			{
				return this.m_command.ExecuteNonQuery();
			}
		}

		public void Cancel()
		{
			this.m_command.Cancel();
		}

		public ParameterClass CreateParameter()
		{
			return (ParameterClass)this.m_command.CreateParameter();
		}

		IDbDataParameter IDbCommand.CreateParameter()
		{
			return this.m_command.CreateParameter();
		}

		public void Prepare()
		{
			// Prepare needs an open connection; it is not closed here, so call Dispose or an
			// Execute method afterwards; an Execute method runs on the connection opened here.
			this.Connect();
			this.m_command.Prepare();
			// The next Connect skips reconnecting while this connection stays open, even if a
			// connection string is set.
			this.m_prepared=true;
		}

		#endregion

		#endregion
	}
}
