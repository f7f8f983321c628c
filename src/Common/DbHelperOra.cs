/*
 * Runs one SQL query against Oracle with the static ConnectionString, which must be set first
 * (Program.SetConnectionString builds it), and returns the rows in a DataSet table named "ds".
 */
using System.Data;
using System.Data.OracleClient;

namespace selvoVel.Common
{
    /// <summary>
    /// Oracle数据访问基础类
    /// </summary>
    public class DbHelperOra
    {
        //数据库连接字符串
        public static string ConnectionString;

        #region 公用方法

        /// <summary>
        /// 执行SQL语句，返回DataSet
        /// </summary>
        /// <param name="SQLStr">SQL语句</param>
        /// <returns>DataSet</returns>
        public static DataSet Query(string SQLStr)
        {
            using (OracleConnection conn = new OracleConnection(ConnectionString))
            {
                DataSet ds = new DataSet();
                try
                {
                    conn.Open();
                    OracleDataAdapter command = new OracleDataAdapter(SQLStr, conn);
                    command.Fill(ds, "ds");
                    conn.Close();
                }
                catch (OracleException)
                {
                    // Oracle errors reach the caller unchanged; other exceptions also propagate,
                    // and the using block disposes the connection in either case.
                    conn.Close();
                    throw;
                }
                return ds;
            }
        }

        #endregion
    }
}
