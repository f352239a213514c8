/*
 * Prepares and clears database test data around each NUnit test. Setup builds a DataAccessHelper
 * from the "unit-testing-connection" setting and runs the subclass's setup scripts, and Teardown
 * runs the teardown scripts through that same helper. Subclasses give bare script names, which are
 * resolved against the "data-scripts-directory" app setting.
 */
using System;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Data.Common;
using System.IO;
using NUnit.Framework;


namespace DatabaseUnitTestingLibary
{
	public abstract class DatabaseTestFixture
	{
		DataAccessHelper dataAccess;

		protected abstract string[] SetupDataScriptFiles{ get;  }
		protected abstract string[] TeardownDataScriptFiles{ get; }

		
		private void InitializeDatabaseAccess()
		{
			ConnectionStringSettings conStringSettings = ConfigurationManager.ConnectionStrings["unit-testing-connection"];
			dataAccess =  new DataAccessHelper(conStringSettings.ConnectionString, DbProviderFactories.GetFactory( conStringSettings.ProviderName ));
		}

		protected DataAccessHelper DataAccess
		{
			get{ return dataAccess; }
		}

		[SetUp]
		public void Setup()
		{			
			InitializeDatabaseAccess();			
			RunSetupDataScripts();
		}

		private void RunSql(string Sql)
		{
			// Disposing closes this batch's connection, but the helper stays usable: Dispose only
			// empties its list, and later calls open fresh connections.
			using (DataAccess)
			{
				DataAccess.ExecuteNonQuery(Sql);
			}
		}


		private string GenerateSqlFromFiles(string[] testDataScriptFiles )
		{
			StringBuilder sb = new StringBuilder();
			foreach (string fileName in testDataScriptFiles)
			{
				// A missing file is skipped without error, so that name adds nothing to the batch.
				if (File.Exists(fileName))
				{
					Console.WriteLine(string.Format("generating sql from {0}", fileName));
					// File contents are joined as-is into one batch, which goes to the database in
					// a single ExecuteNonQuery call.
					sb.Append( File.ReadAllText(fileName));
				}
			}
			return sb.ToString();
		}
		

		[TearDown]
		public void Teardown()
		{
			RunTeardownDataScripts();
		}

		private void RunSetupDataScripts()
		{
			string setupDataScriptDir = ConfigurationManager.AppSettings["data-scripts-directory"];
			string[] setupFiles = new string[SetupDataScriptFiles.Length];
			for (int i = 0; i < SetupDataScriptFiles.Length; i++)
				setupFiles[i] = Path.Combine(setupDataScriptDir, SetupDataScriptFiles[i]) + ".setup.sql";

			if (setupFiles.Length > 0)
			{
				string sql = GenerateSqlFromFiles(setupFiles);
				RunSql(sql);				
			}
		}

		private void RunTeardownDataScripts()
		{
			string teardownDataScriptDir = ConfigurationManager.AppSettings["data-scripts-directory"];
			string[] teardownFiles = new string[TeardownDataScriptFiles.Length];
			for (int i = 0; i < TeardownDataScriptFiles.Length; i++)
				teardownFiles[i] = Path.Combine(teardownDataScriptDir, TeardownDataScriptFiles[i]) + ".teardown.sql";

			if (teardownFiles.Length > 0)
			{
				string sql = GenerateSqlFromFiles(teardownFiles);
				RunSql(sql);				
			}
		}

	
	}
}
