/*
 * Wraps SqlClient commands. Each Execute method has overloads that fall back to the "DalvoDor"
 * connection string and to CommandType.Text, and all of them end in PrepareCommand, which opens
 * the connection and attaches the non-null parameters. ExecuteNonQuery, ExecuteScalar and
 * ExecuteDataSet open and dispose their own connection on each call, while ExecuteReader hands its
 * open connection over to the reader. BcakUpDataBase runs BACKUP DATABASE on the configured
 * database through ExecuteNonQuery.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DalvoDor.DBUtility
{
    /// <summary>
    /// The site's data access over System.Data.SqlClient, on the connection string "DalvoDor" of Web.config.
    /// </summary>
    public abstract class SqlHelper
    {
        /// <summary>
        /// Read once when the class is first used; if Web.config has no "DalvoDor" entry the lookup
        /// returns null, the type initializer throws, and every member of this class fails.
        /// </summary>
        public static readonly string ConnectionStringLocalTransaction =
            ConfigurationManager.ConnectionStrings["DalvoDor"].ConnectionString;

        public static int ExecuteNonQuery(string cmdText, params SqlParameter[] commandParameters)
        {
            return ExecuteNonQuery(ConnectionStringLocalTransaction, CommandType.Text, cmdText, commandParameters);
        }

        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            return ExecuteNonQuery(ConnectionStringLocalTransaction, cmdType, cmdText, commandParameters);
        }

        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters))
            {
                int val = cmd.ExecuteNonQuery();
                // Parameters are cleared so the caller's SqlParameter objects can be added to
                // another command, since a parameter can belong to only one collection at a time.
                cmd.Parameters.Clear();
                return val;
            }
        }

        public static SqlDataReader ExecuteReader(string cmdText, params SqlParameter[] commandParameters)
        {
            return ExecuteReader(ConnectionStringLocalTransaction, CommandType.Text, cmdText, commandParameters);
        }

        public static SqlDataReader ExecuteReader(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            return ExecuteReader(ConnectionStringLocalTransaction, cmdType, cmdText, commandParameters);
        }

        /// <summary>The reader closes its connection when it is closed.</summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            // Not in a using block, because the open connection must outlive this method.
            // CommandBehavior.CloseConnection closes it when the caller closes or disposes the
            // reader, so every reader returned must be closed.
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters);
                SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                // If opening or executing fails there is no reader to close the connection, so it
                // is closed here before the exception is rethrown.
                conn.Close();
                throw;
            }
        }

        public static object ExecuteScalar(string cmdText, params SqlParameter[] commandParameters)
        {
            return ExecuteScalar(ConnectionStringLocalTransaction, CommandType.Text, cmdText, commandParameters);
        }

        public static object ExecuteScalar(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            return ExecuteScalar(ConnectionStringLocalTransaction, cmdType, cmdText, commandParameters);
        }

        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters))
            {
                // Gives the first column of the first row: null when there are no rows, and
                // DBNull.Value when that value is SQL NULL.
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        public static DataSet ExecuteDataSet(string cmdText, params SqlParameter[] commandParameters)
        {
            return ExecuteDataSet(ConnectionStringLocalTransaction, CommandType.Text, cmdText, commandParameters);
        }

        public static DataSet ExecuteDataSet(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                // The connection is already open from PrepareCommand, so Fill leaves it open and
                // the using block closes it.
                adapter.Fill(ds);
                cmd.Parameters.Clear();
                return ds;
            }
        }

        public static DataTable ExecuteDataTable(string cmdText, params SqlParameter[] commandParameters)
        {
            // Takes the first result set only; a command that returns none leaves Tables empty,
            // and this indexer throws.
            return ExecuteDataSet(cmdText, commandParameters).Tables[0];
        }

        /// <summary>
        /// Backs the database up, under the name fileName, to the file at path; "1" when it is made, else the error's message.
        /// </summary>
        public static string BcakUpDataBase(string fileName, string path)
        {
            try
            {
                // The database name is the Initial Catalog of the configured connection string.
                // The disk path is resolved by SQL Server, so it names a location on the database
                // server's machine.
                string database = new SqlConnectionStringBuilder(ConnectionStringLocalTransaction).InitialCatalog;
                ExecuteNonQuery("BACKUP DATABASE [" + database + "] TO DISK=@disk WITH NAME=@name",
                    new SqlParameter("@disk", path), new SqlParameter("@name", fileName));
                return "1";
            }
            catch (SqlException e)
            {
                // Only a SqlException is turned into its message; any other exception still
                // propagates to the caller.
                return e.Message;
            }
        }

        private static SqlCommand PrepareCommand(SqlConnection conn, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            SqlCommand cmd = new SqlCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                {
                    // Null entries are skipped, and a null array (an explicit null for the params
                    // argument) adds no parameters.
                    if (parm != null)
                    {
                        cmd.Parameters.Add(parm);
                    }
                }
            }
            return cmd;
        }
    }
}
