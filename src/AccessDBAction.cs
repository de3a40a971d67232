using System;
using System.Windows.Forms;

namespace Excel2AccessAddIn
{
    /// <summary>
    /// Runs the add-in's queries against a database file, over the same connection string that
    /// AccessManager reads the tables with.
    /// </summary>
    static class AccessDBAction
    {
        /// <summary>
        /// Runs the insert. Returns the new row's key when autoIncrement names a column (that
        /// column's highest value in tableName), else -1; on failure -2, after an error box unless
        /// silent.
        /// </summary>
        public static long executeQuery(string dbPath, string query, string autoIncrement, string tableName, bool silent, string password = "")
        {
            ADODB.Connection connection = new ADODB.Connection();
            try
            {
                object recordsAffected;
                connection.Open(AccessManager.getConnectionString(dbPath, password));
                connection.Execute(query, out recordsAffected);
                if (string.IsNullOrEmpty(autoIncrement)) return -1;

                ADODB.Recordset recordset = connection.Execute("select max([" + autoIncrement + "]) from " + tableName, out recordsAffected);
                return Convert.ToInt64(recordset.Fields[0].Value);
            }
            catch (Exception ex)
            {
                if (!silent) MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -2;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Runs the query in a transaction. Returns null once it is committed, or the error text
        /// after it is rolled back.
        /// </summary>
        public static string executeSilentTransaction(string dbPath, string query, string password)
        {
            ADODB.Connection connection = new ADODB.Connection();
            bool inTransaction = false;
            try
            {
                object recordsAffected;
                connection.Open(AccessManager.getConnectionString(dbPath, password));
                inTransaction = connection.BeginTrans() > 0;
                connection.Execute(query, out recordsAffected);
                connection.CommitTrans();
                return null;
            }
            catch (Exception ex)
            {
                if (inTransaction) connection.RollbackTrans();
                return ex.Message;
            }
            finally
            {
                connection.Close();
            }
        }
    }
}
