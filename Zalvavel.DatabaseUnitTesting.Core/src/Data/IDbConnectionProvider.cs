/*
 * Abstraction through which repositories obtain a new database connection.
 */
using System.Data.Common;

namespace Zalvavel.DatabaseUnitTesting.Core.data
{
	public interface IDbConnectionProvider
	{
		DbConnection CreateConnection();
	}
}
