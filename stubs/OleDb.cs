// Stand-in for the OLE DB client classes of System.Data.OleDb and the Jet provider behind them,
// which Mono leaves unimplemented (every constructor throws NotImplementedException). It holds only
// what MainFrm and DataEditor call, and hands the work on to SQLite through Mono.Data.Sqlite: the
// Data Source of the Jet connection string names the database file, and the given SQL texts run as
// written, their '?' placeholders bound in order. Fill and Update are System.Data.Common's own.
namespace System.Data.OleDb
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Data.Common;
	using Mono.Data.Sqlite;

	/// <summary>
	/// Has only three of the real enum's many members, with the same values.
	/// </summary>
	public enum OleDbType
	{
		Integer = 3,
		Boolean = 11,
		VarWChar = 202
	}

	public sealed class OleDbConnection : DbConnection
	{
		private readonly SqliteConnection sqlite = new SqliteConnection();
		private string connectionString = "";

		public override string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value; }
		}

		/// <summary>
		/// The database file named by the connection string's Data Source.
		/// </summary>
		public override string DataSource
		{
			get
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				builder.ConnectionString = connectionString;
				object source;
				return builder.TryGetValue("Data Source", out source) ? (string)source : "";
			}
		}

		public override string Database { get { return ""; } }
		public override string ServerVersion { get { return sqlite.ServerVersion; } }
		public override ConnectionState State { get { return sqlite.State; } }

		internal SqliteConnection Sqlite { get { return sqlite; } }

		/// <summary>
		/// Like Jet, opens an existing database file only, and reports an empty Data Source as a
		/// database error, as it does a missing file.
		/// </summary>
		public override void Open()
		{
			SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
			builder.DataSource = DataSource;
			builder.FailIfMissing = true;
			sqlite.ConnectionString = builder.ConnectionString;
			try
			{
				sqlite.Open();
			}
			catch (ArgumentException e)
			{
				// Errors come as SqliteException, where the real class throws OleDbException; both
				// are DbException.
				throw new SqliteException(e.Message, e);
			}
		}

		public override void Close()
		{
			sqlite.Close();
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return sqlite.BeginTransaction(isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = this;
			return command;
		}
	}

	public sealed class OleDbCommand : DbCommand
	{
		private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
		private string commandText = "";

		public override string CommandText
		{
			get { return commandText; }
			set { commandText = value; }
		}

		public new OleDbParameterCollection Parameters { get { return parameters; } }

		/// <summary>
		/// Defaults to 0 and is never handed to SQLite, while the real class defaults to 30
		/// seconds.
		/// </summary>
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; } = CommandType.Text;
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		protected override DbConnection DbConnection { get; set; }
		protected override DbTransaction DbTransaction { get; set; }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

		/// <summary>
		/// The SQLite command for this text, with the parameters' values bound to the '?'
		/// placeholders in the order of the collection.
		/// </summary>
		private SqliteCommand ToSqlite()
		{
			// The command's Transaction is not passed on to SQLite, unlike the real class, which
			// runs the command in it.
			SqliteCommand command = new SqliteCommand(commandText, ((OleDbConnection)DbConnection).Sqlite);
			foreach (OleDbParameter parameter in parameters)
			{
				command.Parameters.Add(new SqliteParameter(parameter.DbType, parameter.Value ?? DBNull.Value));
			}
			return command;
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return ToSqlite().ExecuteReader(behavior);
		}

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand command = ToSqlite())
			{
				return command.ExecuteNonQuery();
			}
		}

		public override object ExecuteScalar()
		{
			using (SqliteCommand command = ToSqlite())
			{
				return command.ExecuteScalar();
			}
		}

		public override void Prepare()
		{
		}

		public override void Cancel()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OleDbParameter();
		}
	}

	/// <summary>
	/// Adds nothing to DbDataAdapter. It has none of the real class's typed command properties or
	/// its RowUpdating and RowUpdated events.
	/// </summary>
	public sealed class OleDbDataAdapter : DbDataAdapter
	{
	}

	public sealed class OleDbParameter : DbParameter
	{
		public OleDbParameter()
		{
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn)
			: this()
		{
			ParameterName = name;
			DbType = ToDbType(dataType);
			Size = size;
			SourceColumn = srcColumn;
		}

		public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction,
			bool isNullable, byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
			: this(parameterName, dbType, size, srcColumn)
		{
			// Precision and scale are dropped, where the real class keeps them in Precision and
			// Scale.
			Direction = direction;
			IsNullable = isNullable;
			SourceVersion = srcVersion;
			Value = value;
		}

		private static DbType ToDbType(OleDbType type)
		{
			switch (type)
			{
			case OleDbType.Integer:
				return DbType.Int32;
			case OleDbType.Boolean:
				return DbType.Boolean;
			default:
				return DbType.String;
			}
		}

		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; }
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; }
		public override object Value { get; set; }

		public override void ResetDbType()
		{
			DbType = DbType.String;
		}
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		private readonly List<OleDbParameter> items = new List<OleDbParameter>();

		/// <summary>
		/// Takes null and parameters already in a collection, where the real class throws.
		/// </summary>
		public OleDbParameter Add(OleDbParameter value)
		{
			items.Add(value);
			return value;
		}

		public override int Add(object value)
		{
			items.Add((OleDbParameter)value);
			return items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
				Add(value);
		}

		public override int Count { get { return items.Count; } }
		public override object SyncRoot { get { return items; } }
		public override void Clear() { items.Clear(); }
		public override bool Contains(object value) { return IndexOf(value) >= 0; }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }
		public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
		public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
		public override void Remove(object value) { items.Remove((OleDbParameter)value); }
		public override void RemoveAt(int index) { items.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return items[index]; }
		protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OleDbParameter)value; }
	}
}
