using NUnit.Framework;
using DatabaseUnitTestingLibary;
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
            // The setup script must create staff ID 1 with the expected names.
            var member = staffData.FindStaffBy(staffID);

            // Then
            Assert.AreEqual("Bloggs", member.LastName);
            Assert.AreEqual("Joe", member.FirstName);
        }

        private IStaffRepository createSUT()
        {
            return new StaffRepository();
        }

        protected override string[] SetupDataScriptFiles
        {
            // This fixture depends on the seeded staff rows. The teardown clears them so later
            // tests, such as the insert count, start empty.
            get { return new string[] {"staff"}; }
        }

        protected override string[] TeardownDataScriptFiles
        {
            get { return new string[] {"staff"}; }
        }
    }
}
