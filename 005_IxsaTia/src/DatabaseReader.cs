/*
 * Wraps one ODBC connection to a database file, together with a query text and a parameter list. A
 * caller sets the file and the query, opens the connection, adds parameters, runs ExecuteNonQuery
 * or ExecuteReader, and then steps through rows with Read and GetString. Errors become false, 0 or
 * null results rather than exceptions. The structs carry profile keys, display pairs and tree rows
 * between the database layer and the UI.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Text;

namespace IxsaTia
{

    /// <summary>
    /// MainWindow.SetProfile ignores a profile unless both names are non-empty.
    /// </summary>
    public struct Profile
    {
        public string Standard;
        public string Section;

        public Profile(string standard, string section)
        {
            this.Standard = standard;
            this.Section = section;
        }
    }
    /// <summary>
    /// Name is the lookup key and Description is the text shown to the user.
    /// </summary>
    public struct ProfilePair
    {
        public string Name;
        public string Description;
        public ProfilePair(string name, string description) { Name = name; Description = description; }
    }
    public struct ProfileTreeNode
    {
        public string NodeName;
        public string NodeParent;
        public string NodeIcon;

        /// <summary>
        /// Null or empty inputs are stored as "", so tree building can use the names as dictionary
        /// keys without null checks.
        /// </summary>
        public ProfileTreeNode(string nodeName, string nodeParent, string nodeIcon)
        {
           NodeName = String.IsNullOrEmpty(nodeName) ? "" : nodeName;
           NodeParent = String.IsNullOrEmpty(nodeParent) ? "" : nodeParent;
           NodeIcon = String.IsNullOrEmpty(nodeIcon) ? "" : nodeIcon;
        }
    }

    public class DatabaseReader
    {
        bool autoManage;

        string database;
        string query;
        List<OdbcParameter> parameters;

        OdbcConnection databaseConnection;
        OdbcDataReader dataReader;

        /// <summary>
        /// With autoOpenAndClose set, the connection opens and the query runs at once. A failed
        /// open skips execution silently.
        /// </summary>
        public DatabaseReader(string databaseName, string queryText, bool autoOpenAndClose)
        {
            database = "";
            query = "";
            databaseConnection = null;
            dataReader = null;
            parameters = new List<OdbcParameter>();
            autoManage = autoOpenAndClose;
            SetDatabaseName(databaseName);
            SetQuery(queryText);
            if (autoOpenAndClose)
                if (OpenConnection())
                    ExecuteReader();
        }

        //Database accessors
        public void SetDatabaseName(string databaseName)
        {
            database = databaseName;
        }

        //Query accessors
        public void SetQuery(string queryText)
        {
            query = queryText;
        }
        /// <summary>
        /// ODBC binds parameters by position, so add them in the order of the query's ? markers.
        /// </summary>
        public void AddCommandParameter(string name, OdbcType type, object value)
        {
            OdbcParameter parameter = new OdbcParameter(name, value);
            parameter.OdbcType = type;
            parameters.Add(parameter);
        }
        public void AddCommandParameter(OdbcParameter parameter, object objValue)
        {
            parameter.Value = objValue;
            parameters.Add(parameter);
        }
        public void ClearCommandParameters()
        {
            parameters.Clear();
        }

        // Database connection string (private static)
        private static string ConnectionString()
        {
            string connString = "";
            // The driver is chosen by process bitness, and callers append the file path after
            // Dbq=.
            if (System.Environment.Is64BitProcess)
                connString = @"Driver={Welvidex ODBC Driver};Uid=Admin;Pwd=;Dbq=";
            else
                connString = @"Driver={Microsoft Access Driver (*.mdb)};Uid=Admin;Pwd=;Dbq=";
            return connString;
        }
        /// <summary>
        /// Opens and then closes a throwaway connection to check that the file can be reached. Any
        /// exception gives false.
        /// </summary>
        private static bool TestConnection(string databaseName)
        {
            string connString = ConnectionString() + databaseName;
            try
            {
                OdbcConnection databaseCnx = new OdbcConnection(connString);
                databaseCnx.Open();
                databaseCnx.Close();
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        // Connection controls
        public bool OpenConnection()
        {
            string connString = ConnectionString() + database;
            try
            {
                databaseConnection = new OdbcConnection(connString);
                databaseConnection.Open();
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        public bool CloseConnection()
        {
            if (databaseConnection == null)
                return false;
            try
            {
                databaseConnection.Close();
                // With the field null, the Execute methods return their failure values until
                // OpenConnection is called again.
                databaseConnection = null;
                GC.Collect();
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        //Query commands
        public int ExecuteNonQuery()
        {
            // 0 is returned both without a connection and on failure, so it cannot be told apart
            // from zero affected rows.
            if (databaseConnection == null)
                return 0;
            int result = 0;
            using OdbcCommand command = new OdbcCommand(query, databaseConnection);
            foreach (OdbcParameter p in parameters)
                command.Parameters.Add(p);
            try
            {
                result = command.ExecuteNonQuery();
            }
            catch (System.Exception)
            {
                ClearCommandParameters();
                return 0;
            }
            // Parameters are cleared on success and on failure alike, so each execution uses them
            // up and the next query needs its own.
            ClearCommandParameters();
            return result;
        }
        public bool ExecuteReader()
        {
            if (databaseConnection == null)
                return false;
            using OdbcCommand command = new OdbcCommand(query, databaseConnection);
            foreach (OdbcParameter p in parameters)
                command.Parameters.Add(p);
            try
            {
                if (dataReader != null && !dataReader.IsClosed)
                    dataReader.Close();
                // With an empty query no reader is created, yet true is still returned.
                if (!string.IsNullOrEmpty(command.CommandText))
                    dataReader = command.ExecuteReader();
            }
            catch (System.Exception)
            {
                ClearCommandParameters();
                return false;
            }
            ClearCommandParameters();
            return true;
        }
        public bool CloseReader()
        {
            if (dataReader == null)
                return false;
            try
            {
                dataReader.Close();
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns false at the end of the rows, when no reader exists, or when reading throws.
        /// </summary>
        public bool Read()
        {
            if (dataReader == null)
                return false;
            try
            {
                return dataReader.Read();
            }
            catch (System.Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Needs a current row from Read. A database NULL or any error sets outputString to null.
        /// </summary>
        public void GetString(int columnIndex, ref string outputString)
        {
            try
            {
                if (!dataReader.IsDBNull(columnIndex))
                    outputString = dataReader.GetString(columnIndex);
                else
                    outputString = null;
            }
            catch (System.Exception)
            {
                outputString = null;
            }
        }
    }
}
