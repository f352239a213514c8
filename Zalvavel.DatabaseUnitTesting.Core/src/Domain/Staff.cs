/*
 * Staff record whose names are fixed at construction. Id stays settable so that storage code can
 * assign it after reading a row.
 */
namespace Zalvavel.DatabaseUnitTesting.Core.Domain
{
	public class Staff
	{
		private string lastname;
		private string firstname;
		
		private int id;
		
		public Staff(string lastname, string firstname)
		{
			this.lastname = lastname;
			this.firstname = firstname;
		}
		
		public int Id {
			get { return id; }
			set { id= value; }
		}
		
		public string LastName {
			get { return lastname; }
		}
		
		public string FirstName {
			get { return firstname; }
		}
	}
}
