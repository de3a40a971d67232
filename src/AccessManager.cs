/*
 * Reads the table and column layout of an Access database through ADOX and keeps it in one shared
 * instance for the rest of the add-in. processDB clears the cached table names and per-table field
 * lists, opens a catalog with a connection string from getConnectionString, and refills both
 * collections, turning each column into a SimpleFieldInfo through the private helpers that map
 * ADOX types and properties. DatabaseTables and getTableFields only return something after
 * processDB has run, and they hand back the cached lists, which the next processDB or Dispose
 * empties. A failure whose message mentions a password prompts the user and retries with the typed
 * password.
 */
using ADOX;
using Excel2AccessAddIn.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Excel2AccessAddIn
{
    /// <summary>
    /// Used as a singleton: the constructor is private and Instance returns the one object, so
    /// every caller reads and refills the same cache.
    /// </summary>
    class AccessManager : IDisposable
    {
        /// <summary>
        /// Created during type initialization, before any database is read, so it starts with empty
        /// collections.
        /// </summary>
        private static readonly AccessManager instance = new AccessManager();
        /// <summary>
        /// Table names in the order the catalog enumerates them; each name is also a key in
        /// tableFields.
        /// </summary>
        private List<string> tables;
        /// <summary>
        /// Maps a table name to its columns, using the default string comparison, so lookups
        /// through getTableFields are case-sensitive.
        /// </summary>
        private Dictionary<string, List<SimpleFieldInfo>> tableFields;

        private string currentPasswordValue;
        /// <summary>
        /// Only the password prompt in processDB writes this; processDB takes its password as a
        /// parameter and never reads this property back.
        /// </summary>
        public string currentPassword
        {
            get
            {
                return currentPasswordValue;
            }
            set
            {
                currentPasswordValue = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary> 
        private AccessManager()
        {
            tables = new List<string>();
            tableFields = new Dictionary<string, List<SimpleFieldInfo>>();
        }

        /// <summary>
        /// The collections are cleared first, so if the read fails partway they hold only the
        /// tables added before the failure. An empty password yields a connection string with a
        /// blank database password.
        /// </summary>
        public void processDB(string accessFilePath , string password= "")
        {
            tables.Clear();
            tableFields.Clear();

            var connectionString = getConnectionString(accessFilePath, password);

            Catalog catalog = null;
            try
            {
                catalog = new Catalog();
                // Setting the active connection opens the database, so a bad path or password
                // throws from here into the catch block.
                catalog.let_ActiveConnection(connectionString);
                foreach (Table table in catalog.Tables)
                {
                    var tableName = table.Name;
                    // Tables whose names begin with MSys are left out of both collections, so they
                    // never reach DatabaseTables or getTableFields.
                    if (!tableName.StartsWith("MSys"))
                    {
                        tables.Add(tableName);

                        List<SimpleFieldInfo> item = new List<SimpleFieldInfo>();
                        foreach(Column column in table.Columns)
                        {
                            // Worked case: a column whose Nullable property is false and whose
                            // type is adInteger gives required true, the label "Integer" and
                            // numeric true, together with its name, description, DefinedSize and
                            // autoincrement flag.
                            item.Add(new SimpleFieldInfo(isRequired(column), column.Name, getDescription(column), column.DefinedSize, getType(column.Type), isAutoIncrement(column.Properties), isNumeric(column.Type)));
                        }

                        // Add throws on a name already present, which would send control to the
                        // catch block with the tables read so far.
                        tableFields.Add(tableName, item);
                    }
                }


                catalog = null;
            }
            catch (Exception e)
            {

                // Debug.WriteLine only writes in builds where DEBUG is defined; release builds
                // report the error solely through the dialogs below.
                Debug.WriteLine(e.Message);

                // The test is case-sensitive, so a message containing "password" takes the prompt
                // path while one with only "Password" falls through to the plain error box.
                if (e.Message.IndexOf("password") > -1)
                {
                    //need password
                    var res = Utils.InputBox.Show("Please supply database password.");
                    if(res.ReturnCode == DialogResult.OK)
                    {
                        // This is assigned before the retry, so when the nested call prompts
                        // again the password that finally opens the file is the one kept.
                        currentPassword = res.Text;
                        // Each wrong password throws again inside this nested call and prompts
                        // again, so the retries end only on success, on Cancel, or on an error
                        // that does not mention a password. Every retry adds one level of
                        // recursion.
                        processDB(accessFilePath, res.Text);
                    }
                    else
                    {
                        MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                }
                else
                {
                    MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// The connection string for a database file, as AccessDBAction opens it too.
        /// </summary>
        internal static string getConnectionString(string accessFilePath, string password)
        {
            var connectionString = "";
            // Worked case: password "" gives "...Data Source=C:\db.accdb;Jet OLEDB:Database
            // Password=;Persist Security Info=False", while "abc" gives "...Database Password=abc"
            // with no Persist Security Info part. Path and password are inserted exactly as given.
            if (string.IsNullOrEmpty(password))
            {
                connectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + accessFilePath + ";Jet OLEDB:Database Password=;Persist Security Info=False";
            }
            else
            {
                connectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + accessFilePath + ";Jet OLEDB:Database Password=" + password;
            }
            return connectionString;
        }

        private bool isNumeric(DataTypeEnum dataTypeEnum)
        {
            // Starts false, so any type with no branch below is treated as not numeric. Each
            // branch overwrites the result, so if several matched, the last one would win.
            bool isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adBigInt)
                isNumeric = true;

            // The binary types, Yes/No and adFileTime count as numeric here, while dates, times,
            // text and GUIDs do not.
            if (dataTypeEnum == DataTypeEnum.adBinary)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adBoolean)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adBSTR)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adChapter)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adChar)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adCurrency)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adDate)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adDBDate)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adDBTime)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adDBTimeStamp)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adDecimal)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adDouble)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adEmpty)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adError)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adFileTime)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adGUID)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adIDispatch)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adInteger)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adIUnknown)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adLongVarBinary)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adLongVarChar)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adLongVarWChar)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adNumeric)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adPropVariant)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adSingle)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adSmallInt)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adTinyInt)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adUnsignedBigInt)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adUnsignedInt)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adUnsignedSmallInt)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adUnsignedTinyInt)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adUserDefined)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adVarBinary)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adVarChar)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adVariant)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adVarNumeric)
                isNumeric = true;

            if (dataTypeEnum == DataTypeEnum.adVarWChar)
                isNumeric = false;

            if (dataTypeEnum == DataTypeEnum.adWChar)
                isNumeric = false;

            return isNumeric;

        }
        private string getType(DataTypeEnum dataTypeEnum)
        {
            // Starts empty, so a type without a branch below gets an empty label. The labels are
            // display text stored in SimpleFieldInfo.
            string type = "";
            if (dataTypeEnum == DataTypeEnum.adBigInt)
                type = "Big Integer";

            if (dataTypeEnum == DataTypeEnum.adBinary)
                type = "Binary";

            if (dataTypeEnum == DataTypeEnum.adBoolean)
                type = "Yes/No";

            if (dataTypeEnum == DataTypeEnum.adBSTR)
                type = "Unicode String";

            if (dataTypeEnum == DataTypeEnum.adChapter)
                type = "Chapter";

            if (dataTypeEnum == DataTypeEnum.adChar)
                type = "Character";

            if (dataTypeEnum == DataTypeEnum.adCurrency)
                type = "Currency";

            if (dataTypeEnum == DataTypeEnum.adDate)
                type = "Date, numer double";

            if (dataTypeEnum == DataTypeEnum.adDBDate)
                type = "Date";

            if (dataTypeEnum == DataTypeEnum.adDBTime)
                type = "Time";

            if (dataTypeEnum == DataTypeEnum.adDBTimeStamp)
                type = "TimeStamp";

            if (dataTypeEnum == DataTypeEnum.adDecimal)
                type = "Decimal";

            if (dataTypeEnum == DataTypeEnum.adDouble)
                type = "Double";

            if (dataTypeEnum == DataTypeEnum.adEmpty)
                type = "No Value";

            if (dataTypeEnum == DataTypeEnum.adError)
                type = "32-bit error code";

            if (dataTypeEnum == DataTypeEnum.adFileTime)
                type = "64-bit value representing a number";

            if (dataTypeEnum == DataTypeEnum.adGUID)
                type = "GUID";

            if (dataTypeEnum == DataTypeEnum.adIDispatch)
                type = "IDispatch";

            if (dataTypeEnum == DataTypeEnum.adInteger)
                type = "Integer";

            if (dataTypeEnum == DataTypeEnum.adIUnknown)
                type = "Unknown";

            if (dataTypeEnum == DataTypeEnum.adLongVarBinary)
                type = "Long binary";

            if (dataTypeEnum == DataTypeEnum.adLongVarChar)
                type = "Long var char";

            if (dataTypeEnum == DataTypeEnum.adLongVarWChar)
                type = "Long var char Unicode";

            if (dataTypeEnum == DataTypeEnum.adNumeric)
                type = "Numeric";

            if (dataTypeEnum == DataTypeEnum.adPropVariant)
                type = "Property variant";

            if (dataTypeEnum == DataTypeEnum.adSingle)
                type = "Single";

            if (dataTypeEnum == DataTypeEnum.adSmallInt)
                type = "Small Integer";

            if (dataTypeEnum == DataTypeEnum.adTinyInt)
                type = "Tiny Integer";

            if (dataTypeEnum == DataTypeEnum.adUnsignedBigInt)
                type = "Unsigned Big Integer";

            if (dataTypeEnum == DataTypeEnum.adUnsignedInt)
                type = "Unsigend Integer";

            if (dataTypeEnum == DataTypeEnum.adUnsignedSmallInt)
                type = "Unsigend Small Integer";

            if (dataTypeEnum == DataTypeEnum.adUnsignedTinyInt)
                type = "Unsigend Tiny Integer";

            if (dataTypeEnum == DataTypeEnum.adUserDefined)
                type = "User defined";

            if (dataTypeEnum == DataTypeEnum.adVarBinary)
                type = "Var Binary";

            if (dataTypeEnum == DataTypeEnum.adVarChar)
                type = "Var Char";

            if (dataTypeEnum == DataTypeEnum.adVariant)
                type = "Variant";

            if (dataTypeEnum == DataTypeEnum.adVarNumeric)
                type = "Variant Numeric";

            if (dataTypeEnum == DataTypeEnum.adVarWChar)
                type = "Var Char Unicode";

            if (dataTypeEnum == DataTypeEnum.adWChar)
                type = "Unicode Char";

            return type;




        }
        /// <summary>
        /// Required means the provider's Nullable property is false. A column whose Nullable lookup
        /// yields null counts as not required.
        /// </summary>
        private bool isRequired(Column column)
        {
            //its not sich about Column being required, but Value
            if (column.Properties["Nullable"] != null)
            {
                // Convert.ToBoolean reads the property's variant value, so a Nullable of true
                // becomes a required flag of false.
                return !Convert.ToBoolean(column.Properties["Nullable"].Value);
            }
            else return false;
        }

        private string getDescription(Column column)
        {
            string s = "";
            if (column.Properties["Description"] != null)
            {
                s = Convert.ToString(column.Properties["Description"].Value);
            }

            // Both a missing property and an empty description end in the same placeholder text,
            // so callers always get a non-empty string.
            if (string.IsNullOrEmpty(s))
                s = "No description available.";

            return s;


        }

        /// <summary>
        /// Matches the property name in any letter case and stops at the first "autoincrement"
        /// property whose value is true. Without such a property the column is not auto-increment.
        /// </summary>
        private bool isAutoIncrement(ADOX.Properties properties)
        {
            bool ai = false;
            foreach (Property v in properties)
            {
                // Value is compared dynamically against true, so only a boolean true value sets
                // the flag.
                if (v.Name.ToLower().Equals("autoincrement") && v.Value == true)
                {
                    ai = true;
                    break;
                }
            }
            return ai;
        }

        /// <summary>
        /// Any exception from the dynamic lookup or from converting its result to a string is
        /// swallowed, and the placeholder text is returned instead.
        /// </summary>
        private string getDescripton(dynamic field)
        {
            string res = "No description available.";

            try
            {
                res = field.Properties["Description"];
            }
            catch { }

            return res;
        }


        public List<SimpleFieldInfo> getTableFields(string TableName)
        {

            // An unknown table name returns a new empty list rather than null. A known name
            // returns the cached list itself, so changes a caller makes to it show up for every
            // other caller until the next processDB.
            if (tableFields.ContainsKey(TableName))
            {
                return tableFields[TableName];
            }
            else
            {
                return new List<SimpleFieldInfo>();
            }
        }

        public List<string> DatabaseTables
        {
            get
            {
                // Returns the live list, which processDB and Dispose clear in place, so a caller
                // holding it sees those changes.
                return tables;
            }
        }



        public static AccessManager Instance
        {
            // Every call returns the same object created by the static initializer.
            get { return instance; }
        }

        /// <summary>
        /// Only empties the two collections. The instance stays usable, and a later processDB fills
        /// them again.
        /// </summary>
        public void Dispose()
        {
            tableFields.Clear();
            tables.Clear();
        }

        /// <summary>
        /// Any exception from the release, such as the ArgumentException thrown for an object that
        /// is not a COM object, is ignored.
        /// </summary>
        private void NAR(object o)
        {
            try
            {
                Marshal.ReleaseComObject(o);
            }
            catch { } // Do nothing
        }
    }
}
