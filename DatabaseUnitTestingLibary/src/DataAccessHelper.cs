using System;
using System.Data;
using System.Data.Common;

namespace DatabaseUnitTestingLibary
{
	/// <summary>
	/// Opens a new connection on every call and keeps only the latest one, so Dispose closes just
	/// the most recent connection.
	/// </summary>
	public class DataAccessHelper: IDisposable
	{
		private string connectionString = string.Empty;
		private DbProviderFactory factory = null;
		private IDbConnection connection = null;

		public DataAccessHelper( string connectionString, DbProviderFactory DBFactory)
		{
			this.connectionString = connectionString;
			this.factory = DBFactory;
		}

		public IDataReader ExecuteReader(string sql)
		{
			CreateConnection();
			IDbCommand cmd = connection.CreateCommand();
			cmd.CommandText = sql;
			cmd.CommandType = CommandType.Text;
			return cmd.ExecuteReader();
		}

		public T ExecuteScalar<T>(string sql)
		{
			CreateConnection();
			IDbCommand cmd = connection.CreateCommand();
			cmd.CommandText = sql;
			cmd.CommandType = CommandType.Text;
			// A database NULL comes back as DBNull, so the cast fails unless T can hold DBNull.
			return (T)cmd.ExecuteScalar();
		}

		public int ExecuteNonQuery(string sql)
		{
			CreateConnection();
			IDbCommand cmd = connection.CreateCommand();
			cmd.CommandText = sql;
			cmd.CommandType = CommandType.Text;
			return cmd.ExecuteNonQuery();
		}

		private void CreateConnection()
		{
			// Replaces any earlier connection without closing it.
			this.connection = this.factory.CreateConnection();
			this.connection.ConnectionString = this.connectionString;
			connection.Open();
		}

		public void Dispose()
		{
			if (this.connection != null && this.connection.State != ConnectionState.Closed)
			{
				// Close the connections
				this.connection.Dispose();
			}
		}
	}
}
