/*
 * Inserts one staff member through the repository, then reads the staff table back with raw SQL to
 * check that exactly one row holds the expected names. No setup scripts are listed, and the staff
 * script is listed for teardown.
 */
using System.Data;
using NUnit.Framework;
using DatabaseUnitTestingLibary;
using Zalvavel.DatabaseUnitTesting.Core.Data;
using Zalvavel.DatabaseUnitTesting.Core.Domain;

namespace Zalvavel.DatabaseUnitTesting.Data.Test
{
    [TestFixture]
    public class When_adding_members_of_staff : DatabaseTestFixture
    {
        [Test]
        public void Should_insert_a_new_member_of_staff_with_correct_details()
        {
            // Given
            var member = new Staff("Bloggs", "Joe");

            // When
            IStaffRepository staffData = createSUT();
            staffData.Insert(member);

            // Then
            var sql = "select * from staff";
            int total = 0;
            using(DataAccess)
            {
                // Columns are read by position from select *, so this check assumes the last name
                // is the second column and the first name the third.
                IDataReader dr = DataAccess.ExecuteReader(sql);
                while(dr.Read())
                {
                    total++;
                    Assert.AreEqual("Bloggs", dr.GetString(1));
                    Assert.AreEqual("Joe", dr.GetString(2));
                }
            }
            // The count must be exactly one, so the table must hold no other staff row when the
            // test starts.
            Assert.AreEqual(1, total);
        }

        private IStaffRepository createSUT()
        {
            return new StaffRepository();
        }

        protected override string[] SetupDataScriptFiles
        {
            get { return new string[0] {}; }
        }

        protected override string[] TeardownDataScriptFiles
        {
            get { return new string[] { "staff" }; }
        }
    }
}
