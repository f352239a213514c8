using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace DatabaseUnitTestingLibary
{
	/// <summary>
	/// Opens a new connection on every call and keeps each one, so Dispose closes every connection
	/// opened since the last Dispose.
	/// </summary>
	public class DataAccessHelper: IDisposable
	{
		private string connectionString = string.Empty;
		private DbProviderFactory factory = null;
		private IDbConnection connection = null;
		private readonly List<IDbConnection> connections = new List<IDbConnection>();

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
			// A database NULL comes back as DBNull, which gives default(T) unless T can hold DBNull.
			object result = cmd.ExecuteScalar();
			return result is DBNull && !(result is T) ? default(T) : (T)result;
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
			// Keeps any earlier connection open, for a reader it may still serve, until Dispose.
			this.connection = this.factory.CreateConnection();
			this.connections.Add(this.connection);
			this.connection.ConnectionString = this.connectionString;
			connection.Open();
		}

		public void Dispose()
		{
			foreach (IDbConnection openConnection in this.connections)
			{
				if (openConnection.State != ConnectionState.Closed)
				{
					// Close the connections
					openConnection.Dispose();
				}
			}
			this.connections.Clear();
		}
	}
}
