// Stand-in for SQL Server, which cannot run here: an ADO.NET connection that hands every command
// to SQLite (Mono.Data.Sqlite). It rewrites only the T-SQL that SQLite lacks; values stay parameters.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	/// <summary>
	/// Unlike SqlConnection, every command runs on an SQLite database; a Data Source of :memory:
	/// gives a new empty database that lasts only while this connection is open.
	/// </summary>
	public class StandInConnection : DbConnection
	{
		internal readonly SqliteConnection Inner;

		public StandInConnection(string connectionString)
		{
			Inner = new SqliteConnection(connectionString);
		}

		public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
		public override string Database { get { return Inner.Database; } }
		public override string DataSource { get { return Inner.DataSource; } }
		public override string ServerVersion { get { return Inner.ServerVersion; } }
		public override ConnectionState State { get { return Inner.State; } }
		public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
		public override void Open() { Inner.Open(); }
		public override void Close() { Inner.Close(); }

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			// The requested isolation level is ignored here, unlike
			// SqlConnection.BeginTransaction, which starts the transaction at that level.
			return new StandInTransaction(this, Inner.BeginTransaction());
		}

		protected override DbCommand CreateDbCommand()
		{
			return new StandInCommand(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Inner.Dispose();
			base.Dispose(disposing);
		}
	}

	public class StandInTransaction : DbTransaction
	{
		private readonly StandInConnection connection;
		internal readonly SqliteTransaction Inner;

		internal StandInTransaction(StandInConnection connection, SqliteTransaction inner)
		{
			this.connection = connection;
			Inner = inner;
		}

		// LINQ to SQL refuses a transaction whose connection is not the DataContext's.
		protected override DbConnection DbConnection { get { return connection; } }
		public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
		public override void Commit() { Inner.Commit(); }
		public override void Rollback() { Inner.Rollback(); }
	}

	public class StandInCommand : DbCommand
	{
		private StandInConnection connection;
		private StandInTransaction transaction;
		private readonly SqliteCommand inner = new SqliteCommand();

		internal StandInCommand(StandInConnection connection)
		{
			Connection = connection;
		}

		public override string CommandText { get; set; }
		public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
		public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
		protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

		protected override DbConnection DbConnection
		{
			get { return connection; }
			set
			{
				connection = (StandInConnection)value;
				inner.Connection = connection == null ? null : connection.Inner;
			}
		}

		protected override DbTransaction DbTransaction
		{
			get { return transaction; }
			set
			{
				transaction = (StandInTransaction)value;
				inner.Transaction = transaction == null ? null : transaction.Inner;
			}
		}

		public override void Cancel() { inner.Cancel(); }
		/// <summary>
		/// Does nothing, whereas SqlCommand.Prepare asks the server to prepare the command.
		/// </summary>
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

		public override int ExecuteNonQuery() { return Prepared().ExecuteNonQuery(); }
		public override object ExecuteScalar() { return Prepared().ExecuteScalar(); }
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return new StandInReader(Prepared().ExecuteReader(behavior)); }

		private SqliteCommand Prepared()
		{
			// SQL Server would run the text as given; here it is rewritten from CommandText on
			// every execution, so later changes to CommandText take effect.
			inner.CommandText = ToSqlite(CommandText);
			return inner;
		}

		private static readonly Regex SchemaPrefix = new Regex(@"(\[dbo\]|\bdbo)\.", RegexOptions.IgnoreCase);
		private static readonly Regex IdentityReadBack = new Regex(@"\s+SELECT (CONVERT\(\w+(\(\d+,\s*\d+\))?,\s*SCOPE_IDENTITY\(\)\)|SCOPE_IDENTITY\(\)) AS", RegexOptions.IgnoreCase);
		private static readonly Regex IdentityColumn = new Regex(@"\S+\s+IDENTITY\s*\(\d+,\s*\d+\)\s+NOT NULL\s+PRIMARY KEY", RegexOptions.IgnoreCase);
		private static readonly Regex Top = new Regex(@"^(\s*SELECT)\s+TOP\s*\((@?\w+)\)(.*?);?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		/// <summary>Rewrites the T-SQL that SQLite lacks, and nothing else.</summary>
		private static string ToSqlite(string sql)
		{
			sql = SchemaPrefix.Replace(sql, "");
			sql = IdentityReadBack.Replace(sql, ";\nSELECT last_insert_rowid() AS");
			sql = IdentityColumn.Replace(sql, "INTEGER PRIMARY KEY AUTOINCREMENT");
			// For example, SELECT TOP (@p0) x FROM t becomes SELECT x FROM t LIMIT @p0, where SQL
			// Server would run TOP itself.
			return Top.Replace(sql, "$1$3 LIMIT $2");
		}
	}

	/// <summary>
	/// SQLite reads the INTEGER key columns, which stand for the schema's decimal(18,0) IDENTITY keys,
	/// as Int64. This reader gives them as decimal, as SQL Server does, so a buffered read works too.
	/// </summary>
	public class StandInReader : DbDataReader
	{
		private readonly SqliteDataReader inner;

		internal StandInReader(SqliteDataReader inner)
		{
			this.inner = inner;
		}

		private bool IsKey(int ordinal)
		{
			return string.Equals(inner.GetDataTypeName(ordinal), "INTEGER", StringComparison.OrdinalIgnoreCase);
		}

		public override Type GetFieldType(int ordinal) { return IsKey(ordinal) ? typeof(decimal) : inner.GetFieldType(ordinal); }

		public override object GetValue(int ordinal)
		{
			object value = inner.GetValue(ordinal);
			return value is long && IsKey(ordinal) ? (object)Convert.ToDecimal(value) : value;
		}

		public override int GetValues(object[] values)
		{
			int count = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < count; i++) values[i] = GetValue(i);
			return count;
		}

		public override DataTable GetSchemaTable()
		{
			DataTable schema = inner.GetSchemaTable();
			foreach (DataRow row in schema.Rows)
			{
				if (IsKey((int)row[SchemaTableColumn.ColumnOrdinal])) row[SchemaTableColumn.DataType] = typeof(decimal);
			}
			return schema;
		}

		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		public override int Depth { get { return inner.Depth; } }
		public override int FieldCount { get { return inner.FieldCount; } }
		public override bool HasRows { get { return inner.HasRows; } }
		public override bool IsClosed { get { return inner.IsClosed; } }
		public override int RecordsAffected { get { return inner.RecordsAffected; } }
		public override bool Read() { return inner.Read(); }
		public override bool NextResult() { return inner.NextResult(); }
		public override void Close() { inner.Close(); }
		public override string GetName(int ordinal) { return inner.GetName(ordinal); }
		public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
		public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
		public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
		public override bool GetBoolean(int ordinal) { return inner.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long offset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, offset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
		public override long GetChars(int ordinal, long offset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, offset, buffer, bufferOffset, length); }
		public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return inner.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return inner.GetDouble(ordinal); }
		public override float GetFloat(int ordinal) { return inner.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return inner.GetInt16(ordinal); }
		public override int GetInt32(int ordinal) { return inner.GetInt32(ordinal); }
		public override long GetInt64(int ordinal) { return inner.GetInt64(ordinal); }
		public override string GetString(int ordinal) { return inner.GetString(ordinal); }
		public override System.Collections.IEnumerator GetEnumerator() { return new DbEnumerator(this); }
	}
}
