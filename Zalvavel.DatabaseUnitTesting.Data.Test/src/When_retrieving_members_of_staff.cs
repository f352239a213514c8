/*
 * Runs staff lookups by ID against data named by the staff script in both the setup and teardown
 * lists. The tests check a hit, a miss, and that the repository takes its provider from the shared
 * connection factory at call time. The last test installs a counting provider that delegates to
 * the default one, so the query still reaches the real database.
 */
using System.Data.Common;
using NUnit.Framework;
using DatabaseUnitTestingLibary;
using Zalvavel.DatabaseUnitTesting.Core.data;
using Zalvavel.DatabaseUnitTesting.Core.Data;

namespace Zalvavel.DatabaseUnitTesting.Data.Test
{
    [TestFixture]
    public class When_retrieving_members_of_staff : DatabaseTestFixture
    {
        [Test]
        public void Should_return_correct_member_of_staff_by_id()
        {
            // Given
            int staffID = 1;

            // When
            IStaffRepository staffData = createSUT();
            // The expected names assume the setup data stores ID 1 as Joe Bloggs.
            var member = staffData.FindStaffBy(staffID);

            // Then
            Assert.AreEqual("Bloggs", member.LastName);
            Assert.AreEqual("Joe", member.FirstName);
        }

        [Test]
        public void Should_return_null_when_no_member_of_staff_has_the_id()
        {
            // Given
            int unknownStaffID = 2;

            // When
            IStaffRepository staffData = createSUT();
            // A null result needs ID 2 to be absent from the setup data.
            var member = staffData.FindStaffBy(unknownStaffID);

            // Then
            Assert.IsNull(member);
        }

        [Test]
        public void Should_take_connections_from_the_provider_installed_at_call_time()
        {
            // Given
            IStaffRepository staffData = createSUT();
            // The repository is built before this provider is installed, so a repository that kept
            // its provider from construction would leave the counter at zero.
            var provider = new CountingConnectionProvider();

            try
            {
                // When
                DbConnectionProviderFactory.InitializeWith(provider);
                // A single lookup must open exactly one connection; a count of zero or two fails
                // the assertion.
                staffData.FindStaffBy(1);

                // Then
                Assert.AreEqual(1, provider.ConnectionsCreated);
            }
            finally
            {
                // The factory is shared by the whole test run, so the default goes back.
                DbConnectionProviderFactory.InitializeWith(new DbConnectionProvider());
            }
        }

        private class CountingConnectionProvider : IDbConnectionProvider
        {
            private readonly DbConnectionProvider inner = new DbConnectionProvider();

            public int ConnectionsCreated { get; private set; }

            public DbConnection CreateConnection()
            {
                // The count goes up before delegating, so a call whose inner creation throws is
                // still counted.
                ConnectionsCreated++;
                return inner.CreateConnection();
            }
        }

        private IStaffRepository createSUT()
        {
            return new StaffRepository();
        }

        protected override string[] SetupDataScriptFiles
        {
            get { return new string[] {"staff"}; }
        }

        protected override string[] TeardownDataScriptFiles
        {
            get { return new string[] {"staff"}; }
        }
    }
}
