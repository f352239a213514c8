/*
 * Holds one shared connection provider. It starts as the configuration-backed
 * DbConnectionProvider, and InitializeWith replaces it for all later readers of Provider.
 */
namespace Zalvavel.DatabaseUnitTesting.Core.data
{
    public static class DbConnectionProviderFactory
    {
        private static IDbConnectionProvider connectionProvider;

        static DbConnectionProviderFactory()
        {
            connectionProvider = new DbConnectionProvider();
        }
        
        /// <summary>
        /// The static constructor still runs before this call, so the "staffdb" entry must exist
        /// even when another provider is installed.
        /// </summary>
        public static void InitializeWith(IDbConnectionProvider provider)
        {
            connectionProvider = provider;
        }

        public static IDbConnectionProvider Provider
        {
            get { return connectionProvider; }
        }
    }
}
