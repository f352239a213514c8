/*
 * Builds database connections from the "staffdb" configuration entry. The connection string and
 * provider name are read once in the constructor, and each CreateConnection call returns a new,
 * unopened connection.
 */
using System.Configuration;
using System.Data.Common;

namespace Zalvavel.DatabaseUnitTesting.Core.data
{
	public class DbConnectionProvider: IDbConnectionProvider
	{
	    private const string CONNECTION_STRING = "staffdb";
	    private DbProviderFactory providerFactory = null;
	    private string connectionString = string.Empty;
	
	    public DbConnectionProvider()
	    {
	        // If the "staffdb" entry is absent, the indexer yields null and construction fails
	        // here.
	        connectionString = ConfigurationManager.ConnectionStrings[CONNECTION_STRING].ConnectionString;
	        providerFactory = DbProviderFactories.GetFactory(ConfigurationManager.ConnectionStrings[CONNECTION_STRING].ProviderName);
	    }
		
	    public DbConnection CreateConnection()
	    {
	        DbConnection conn = providerFactory.CreateConnection();
	        conn.ConnectionString = connectionString;
	
	        return conn;
	    }
	}
}
