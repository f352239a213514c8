/*
 * Builds a Staff from reader rows whose columns are ordered id, last name, first name.
 */
using System.Text;
using System.Data;
using Zalvavel.DatabaseUnitTesting.Core.Domain;

namespace Zalvavel.DatabaseUnitTesting.Core.data
{
	public class StaffMapper
	{
		public Staff MapFrom(IDataReader reader)
		{
		    if (reader == null) return null;
		
		    Staff mappedStaff = null;
		
		    // Each row overwrites the previous result, so the last row wins. With no rows, null is
		    // returned.
		    while (reader.Read())
		    {
		        int id = reader.GetInt32(0);
		        string lastname = reader.GetString(1);
		        string firstname = reader.GetString(2);
		
		        mappedStaff = new Staff(lastname, firstname);
		        mappedStaff.Id = id;
		    }
		    return mappedStaff;
		}
	}
}
