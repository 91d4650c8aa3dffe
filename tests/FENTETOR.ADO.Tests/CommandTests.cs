/*
 * These xunit tests check how the SQL and StoredProcedure commands of FENTETOR.ADO.Odbc bind
 * positional parameters, convert results and decide who opens and closes the connection. Each test
 * builds its commands through Q or With, which add the values as parameters in order. The rule
 * most tests check is connection ownership: a command closes only a connection it found closed and
 * opened itself, and a caller's open connection stays open.
 */
namespace FENTETOR.ADO.Tests
{
	using System;
	using System.Data;
	using System.Data.Odbc;
	using System.Linq;
	using FENTETOR.ADO.Odbc;
	using Xunit;

	/// <summary>
	/// The rules of Command.cs, run through the Odbc binding against the PostgreSQL that the
	/// FENTETOR_ODBC connection string names; without it every test fails.
	/// </summary>
	public class CommandTests
	{
		static string Cs => Environment.GetEnvironmentVariable("FENTETOR_ODBC")
			?? throw new InvalidOperationException("Set FENTETOR_ODBC to an ODBC connection string.");

		static T With<T>(T command, params object[] values) where T : SQL
		{
			// Every value gets the same name "p", because ODBC '?' markers bind by position, so
			// the values must come in marker order.
			foreach(var v in values)
				command.Parameters.AddWithValue("p", v);
			return command;
		}

		static SQL Q(string sql, params object[] values) => With(new SQL(sql, Cs), values);

		static OdbcConnection Open()
		{
			var c = new OdbcConnection(Cs);
			c.Open();
			return c;
		}

		[Fact]
		public void DataSetMapsResultSetsToNamesInOrder()
		{
			// Three statements give three result sets, named A, B and C in order, and the
			// projection joins each name with its first cell, so the first entry is "A1".
			var ds = Q("SELECT CAST(? AS int); SELECT CAST(? AS int); SELECT CAST(? AS int)", 1, 2, 3).ExecuteDataSet("A", "B", "C");
			Assert.Equal(new[] { "A1", "B2", "C3" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName + t.Rows[0][0]));

			var closed = new OdbcConnection(Cs);
			// The failing query runs on a closed connection that the command opens itself, and the
			// connection must be closed again even though the call throws.
			Assert.Throws<OdbcException>(() => new SQL("SELECT * FROM fentetor_no_such_table", closed).ExecuteDataSet("A"));
			Assert.Equal(ConnectionState.Closed, closed.State);
		}

		[Fact]
		public void StringAndIntConversions()
		{
			// No row gives null, while a row holding NULL gives an empty string.
			Assert.Null(Q("SELECT CAST(? AS text) WHERE false", "x").ExecuteString());
			Assert.Equal("", Q("SELECT CAST(? AS text)", DBNull.Value).ExecuteString());
			Assert.Equal(42, Q("SELECT CAST(? AS text)", "42").ExecuteInt());
			// Text that is not a number gives 0, and so does 2^40 = 1099511627776, which is past
			// the int range.
			Assert.Equal(0, Q("SELECT CAST(? AS text)", "forty-two").ExecuteInt());
			Assert.Equal(0, Q("SELECT CAST(? AS bigint)", 1L << 40).ExecuteInt());
		}

		[Fact]
		public void NonQueryAndScalarCloseOnlyAConnectionTheyOpened()
		{
			var closed = new OdbcConnection(Cs);
			new SQL("SELECT 1", closed).ExecuteNonQuery();
			Assert.Equal(ConnectionState.Closed, closed.State);
			new SQL("SELECT 1", closed).ExecuteScalar();
			Assert.Equal(ConnectionState.Closed, closed.State);

			using(var k = Open())
			{
				var tx = k.BeginTransaction();
				new SQL("CREATE TEMP TABLE t (v int)", k, tx).ExecuteNonQuery();
				Assert.Equal(1, With(new SQL("INSERT INTO t VALUES (?)", k, tx), 7).ExecuteNonQuery());
				Assert.Equal(7, new SQL("SELECT v FROM t", k, tx).ExecuteScalar());
				Assert.Equal(ConnectionState.Open, k.State);
				tx.Rollback();

				// The same instance first finds the connection open, then closed: only then it closes it.
				var again = new SQL("SELECT 1", k);
				again.ExecuteScalar();
				Assert.Equal(ConnectionState.Open, k.State);
				k.Close();
				again.ExecuteScalar();
				Assert.Equal(ConnectionState.Closed, k.State);
			}
			// With no connection at all, the command fails with NullReferenceException.
			Assert.Throws<NullReferenceException>(() => new SQL("SELECT 1").ExecuteScalar());
		}

		[Fact]
		public void SetConnectionStringWinsOverAssignedConnection()
		{
			using(var k = Open())
			{
				// pg_backend_pid names the server session, so a different pid proves that cmd ran
				// on a new connection from ConnectionString, while k stays open.
				var callers = new SQL("SELECT pg_backend_pid()", k).ExecuteInt();
				var cmd = new SQL("SELECT pg_backend_pid()", k) { ConnectionString = Cs };
				Assert.NotEqual(callers, cmd.ExecuteInt());
				Assert.Equal(ConnectionState.Closed, cmd.Connection.State);
				Assert.Equal(ConnectionState.Open, k.State);
			}
		}

		[Fact]
		public void ReaderClosesItsOwnConnectionAndPrepareLeavesItOpen()
		{
			var cmd = Q("SELECT CAST(? AS int)", 5);
			using(var r = cmd.ExecuteReader())
			{
				Assert.True(r.Read());
				Assert.Equal(5, r.GetInt32(0));
				Assert.Equal(ConnectionState.Open, cmd.Connection.State);
			}
			// Disposing the reader closes the connection the command opened for it, while a
			// caller's open connection stays open after Close.
			Assert.Equal(ConnectionState.Closed, cmd.Connection.State);

			using(var k = Open())
			{
				new SQL("SELECT 1", k).ExecuteReader().Close();
				Assert.Equal(ConnectionState.Open, k.State);
			}

			// With an explicit behavior the caller's choice stands.
			var own = new SQL("SELECT 1", Cs);
			((IDbCommand)own).ExecuteReader(CommandBehavior.Default).Close();
			Assert.Equal(ConnectionState.Open, own.Connection.State);
			own.Dispose();

			var prepared = Q("SELECT CAST(? AS int)", 5);
			// Prepare opens the connection and keeps it open until Dispose closes it.
			prepared.Prepare();
			Assert.Equal(ConnectionState.Open, prepared.Connection.State);
			prepared.Dispose();
			Assert.Equal(ConnectionState.Closed, prepared.Connection.State);

			// An Execute method after Prepare runs on the prepared connection and closes it.
			var run = Q("SELECT CAST(? AS int)", 6);
			run.Prepare();
			var preparedConnection = run.Connection;
			Assert.Equal(6, run.ExecuteInt());
			Assert.Equal(ConnectionState.Closed, preparedConnection.State);
			var closed = new OdbcConnection(Cs);
			var callers = new SQL("SELECT 1", closed);
			// Here Prepare runs on a caller's closed connection, and after the run that connection
			// is closed again.
			callers.Prepare();
			callers.ExecuteScalar();
			Assert.Equal(ConnectionState.Closed, closed.State);
		}

		[Fact]
		public void StoredProcedureRunsWithParameters()
		{
			// CREATE OR REPLACE lets the test run again on the same database.
			new SQL("CREATE OR REPLACE FUNCTION fentetor_add(a int, b int) RETURNS int LANGUAGE sql AS 'SELECT a + b'", Cs).ExecuteNonQuery();
			// {call ...} is ODBC call syntax, and 40 and 2 bind to the two markers in order, so
			// the function returns 42.
			Assert.Equal(42, With(new StoredProcedure("{call fentetor_add(?, ?)}", Cs), 40, 2).ExecuteInt());
		}
	}
}
