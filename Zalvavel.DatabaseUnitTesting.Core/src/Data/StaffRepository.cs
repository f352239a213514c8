/*
 * Stores and loads Staff rows using parameterized SQL. Each method takes a fresh connection from
 * the provider held by DbConnectionProviderFactory, opens it, and runs one command. The connection
 * is disposed when its using block ends. Reading passes the open reader to StaffMapper, which
 * finishes building the result before the connection closes.
 */
using System;
using System.Data;
using Zalvavel.DatabaseUnitTesting.Core.data;
using Zalvavel.DatabaseUnitTesting.Core.Domain;

namespace Zalvavel.DatabaseUnitTesting.Core.Data
{
	public class StaffRepository: IStaffRepository
	{
		public void Insert(Staff staffToInsert)
		{
			const string INSERT_SQL = "INSERT INTO Staff (LastName, FirstName) " +
                "VALUES (@lastname,@firstname)";

			// Provider is read on every call, so a provider installed through InitializeWith
			// applies to later inserts.
			using (IDbConnection connection = DbConnectionProviderFactory.Provider.CreateConnection())
            {
                connection.Open();
                IDbCommand insertStaffCommand = connection.CreateCommand();
                insertStaffCommand.CommandText = INSERT_SQL;

                IDbDataParameter lastname = insertStaffCommand.CreateParameter();
                lastname.DbType = DbType.String;
                // Both name parameters are declared with a length of 255. Id is not inserted, and
                // the passed object's Id is not updated afterwards.
                lastname.Size = 255;
                lastname.ParameterName = "@lastname";
                lastname.Value = staffToInsert.LastName;

                IDbDataParameter firstname = insertStaffCommand.CreateParameter();
                firstname.DbType = DbType.String;
                firstname.Size = 255;
                firstname.ParameterName = "@firstname";
                firstname.Value = staffToInsert.FirstName;

                insertStaffCommand.Parameters.Add(lastname);
                insertStaffCommand.Parameters.Add(firstname);

                insertStaffCommand.ExecuteNonQuery();
            }
		}
		
		public Staff FindStaffBy(int id)
		{
		    StaffMapper mapper = new StaffMapper();

		    const string SELECT_STAFF_BY_ID_SQL = @"SELECT Id,LastName,FirstName " +
		        "FROM Staff " +
		        "WHERE Id = @staffid";

            using (IDbConnection connection =
                DbConnectionProviderFactory.Provider.CreateConnection())
            {
                connection.Open();
                IDbCommand selectStaffCommand = connection.CreateCommand();
		        selectStaffCommand.CommandText = SELECT_STAFF_BY_ID_SQL;
		
		        IDbDataParameter idParam = selectStaffCommand.CreateParameter();
		        idParam.DbType = DbType.Int32;
		        idParam.ParameterName = "@staffid";
		        idParam.Value = id;
		
		        selectStaffCommand.Parameters.Add(idParam);
		
		        IDataReader reader = selectStaffCommand.ExecuteReader();
		
		        // Mapping must finish inside the using block because the reader needs the
		        // connection open. If no row matches, null is returned.
		        return mapper.MapFrom(reader);
            }            
		}
	}
}
