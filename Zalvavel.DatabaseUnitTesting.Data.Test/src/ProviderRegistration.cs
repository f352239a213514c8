using System.Data.Common;
using Npgsql;
using NUnit.Framework;

namespace Zalvavel.DatabaseUnitTesting.Data.Test
{
    /// <summary>
    /// .NET has no machine.config list of ADO.NET providers, so the "Npgsql" invariant name that
    /// App.config gives is registered here, before any fixture or DbConnectionProviderFactory runs.
    /// </summary>
    [SetUpFixture]
    public class ProviderRegistration
    {
        [OneTimeSetUp]
        public void RegisterProviders()
        {
            DbProviderFactories.RegisterFactory("Npgsql", NpgsqlFactory.Instance);
        }
    }
}
