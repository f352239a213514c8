/*
 * Contract for storing a Staff record and fetching one by id.
 */
using Zalvavel.DatabaseUnitTesting.Core.Domain;

namespace Zalvavel.DatabaseUnitTesting.Core.Data
{
	public interface IStaffRepository
	{
		void Insert(Staff staffToInsert);
		Staff FindStaffBy(int idToSearch);
	}
}
