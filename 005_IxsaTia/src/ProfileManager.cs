/*
 * Reads profile classes, standards and sections from an ODBC database through one static
 * connection, which is opened on first use and left open. Each query goes through RunQuery into
 * the shared odbcReader, and every method closes it before returning, so calls must not overlap.
 * Values read pass through Escape, and keys coming back in have their doubled quotes undone before
 * binding.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc; 

namespace IxsaTia
{
	public class ProfileManager
	{
		public static OdbcConnection baseConn = new OdbcConnection("DRIVER={Welvidex ODBC Driver};UID=;PWD=;DBQ="+Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Welvidex\"+ @"Data\AstorProfiles2020.mdb");
		
		public static OdbcDataReader odbcReader = null; 
		
		private static OdbcDataReader RunQuery(OdbcCommand command) 
		{ 
			// Opens the connection only when it is closed and reuses it afterwards. The reader
			// stays usable after the command is disposed.
			if (baseConn.State == System.Data.ConnectionState.Closed)
				baseConn.Open();
			OdbcDataReader reader = command.ExecuteReader(); 
			command.Dispose(); 
			return reader; 
		} 
		
		/// <summary>
		/// DBNull becomes "", and each single quote is doubled.
		/// </summary>
		private static string Escape(object unescaped) 
		{ 
			if (unescaped == DBNull.Value)
				return "";
			return ((string)unescaped).Replace("'", "''"); 
		}
		
		public static List<ProfilePair> GetClasses()
		{
			List<ProfilePair> classes = new List<ProfilePair>();
			odbcReader = RunQuery(new OdbcCommand("SELECT SubTypeName, EnglishInternational, Description FROM ProfileSubtypes", baseConn));
			while (odbcReader.Read()) 
			{
				string classKey = Escape(odbcReader["SubTypeName"]); 
				string classText = Escape(odbcReader["EnglishInternational"]); 
                if (string.IsNullOrWhiteSpace(classText))
					classText = Escape(odbcReader["Description"]);
                classes.Add(new ProfilePair(classKey, classText));
			}
			odbcReader.Close();
			return (classes);
		}
		public static List<ProfilePair> GetStandards(string classKey)
		{
			List<ProfilePair> standards = new List<ProfilePair>();
			OdbcCommand standardsCommand = new OdbcCommand("SELECT TypeNameText, EnglishInternational, RunName FROM ProfileMasterTable WHERE SubTypeName=?", baseConn);
			// Keys from GetClasses carry quotes doubled by Escape. Undoing that restores the
			// stored value before binding, and null is treated as empty.
			standardsCommand.Parameters.AddWithValue("SubTypeName", (classKey ?? "").Replace("''", "'"));
			odbcReader = RunQuery(standardsCommand);
			while (odbcReader.Read()) 
			{ 
				string standardKey = Escape(odbcReader["TypeNameText"]); 
				string standardText = Escape(odbcReader["EnglishInternational"]);
                if (string.IsNullOrWhiteSpace(standardText))
                    standardText = Escape(odbcReader["RunName"]);
                standards.Add(new ProfilePair(standardKey, standardText));
			}
			odbcReader.Close();
			return (standards);
		}
		/// <summary>
		/// Does two lookups. The first row for the standard names the table that holds its
		/// sections, then every row of that table is read, with the section as key and the standard
		/// name as text. Any error is swallowed, and whatever was read so far is returned.
		/// </summary>
		public static List<ProfilePair> GetSections(string standardTypeName)
		{
			List<ProfilePair> sections = new List<ProfilePair>();
			try
			{
				OdbcCommand tableCommand = new OdbcCommand("SELECT TableName FROM ProfileMasterTable WHERE TypeNameText=?", baseConn);
				tableCommand.Parameters.AddWithValue("TypeNameText", (standardTypeName ?? "").Replace("''", "'"));
				odbcReader = RunQuery(tableCommand);
				string tableName = string.Empty;
				if (odbcReader.Read()) 
				{ 
					tableName = Escape(odbcReader["TableName"]);
					odbcReader.Close();
	
					odbcReader = RunQuery(new OdbcCommand("SELECT StandardName, SectionName FROM [" + tableName + "]", baseConn));
					while (odbcReader.Read()) 
					{ 
						string standardName = Escape(odbcReader["StandardName"]); 
						string sectionName = Escape(odbcReader["SectionName"]);
						sections.Add(new ProfilePair(sectionName, standardName));
					}
					odbcReader.Close();
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				odbcReader?.Close();
			}
			return (sections);
		}
	}
}
