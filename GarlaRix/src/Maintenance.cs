namespace GarlaRix 
{
	using System;
	using System.IO;
	using System.Data;
	using System.Data.Common;
	using ASPMAssBase;

	/// <summary>
	/// Summary description for AdminMaintenance.
	/// </summary>
	public class Maintenance
	{
		private int _errors = 0;
		public int Errors
		{
			get {return _errors;}
		}
		
		private int _files = 0;
		public int Files
		{
			get {return _files;}
		}
		
		public Maintenance()
		{
		}

		//PURPOSE: Remove all files in ALL "Temp" directories
		public void EmptyTempDirs()
		{
			String strPath = Configuration.GetKey("CartSiteDir") + "/Files/";
			DirectoryInfo appDir = new DirectoryInfo(strPath);
			foreach (DirectoryInfo dir in appDir.GetDirectories())
			{
				DirectoryInfo d = dir;
				GoInTree(ref d);
			}
		}

		//PURPOSE: Recursive method to go through all directories and call empty on "Temp" folders
		private void GoInTree(ref DirectoryInfo oldDir)
		{
			//list all directories
			foreach (DirectoryInfo dir in oldDir.GetDirectories())
			{
				DirectoryInfo d = dir;
				//run recursive method
				GoInTree(ref d);
				//check for "Temp" folders
				if (dir.Name.Equals("Temp", StringComparison.OrdinalIgnoreCase))
				{
					DirectoryInfo di = dir;
					//Delete all Files
					EmptyDirectory(ref di);
				}
			}
		}

		//PURPOSE: remove all files in a directory
		private void EmptyDirectory(ref DirectoryInfo dirInfo)
		{
			foreach (FileInfo f in dirInfo.GetFiles())
			{
				try
				{
					//Delete file
					f.Delete();		
					_files++;
				}
				catch (Exception)
				{
					_errors++;
				}
			}
		}
		
		//PURPOSE: check if there is such admin/password combination
		public static bool IsAdminPassword(string password, string usermane)
		{			
			//Create db command object
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "IsAdminPassword";
			//Parameters
			DbParameter par = comm.CreateParameter();
			par.ParameterName = "@AdminPassword";
			par.Value = password;
			par.DbType = System.Data.DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);
			
			par = comm.CreateParameter();
			par.ParameterName = "@AdminUser";
			par.Value = usermane;
			par.DbType = System.Data.DbType.String;
			par.Direction = ParameterDirection.Input;
			comm.Parameters.Add(par);

			//execute command and get the results into a table
			DataTable resultTable;
			try
			{
				resultTable = BaseDB.ExecuteSelect(comm);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			//if no records returned than pass or password wrong
			if (resultTable.Rows.Count == 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
