/*
 * Runs SQL against PostgreSQL through Npgsql using one static connection string shared by the
 * whole process. Every method opens its own connection for a single call and closes it again.
 * Query fills a DataSet, GetSingle returns one scalar, and TestConnection reports whether a
 * connection can be opened.
 */
using System;
using System.Data;
using Npgsql;

namespace selvoVel.Common
{
    /// <summary>
    /// 数据访问抽象基础类
    /// </summary>
    public class DbHelperPostgreSQL
    {
        //数据库连接字符串
        public static string ConnectionString;

        /// <summary>  
        /// 构造  
        /// </summary>  
        public DbHelperPostgreSQL(string connectionString)
        {
            // Sets the static field, so constructing any instance changes the connection string
            // used by every static method.
            ConnectionString = connectionString;
        }

        #region 公用方法

        /// <summary>  
        /// 执行SQL语句，返回DataSet  
        /// </summary>  
        /// <param name="SQLStr">SQL语句</param>  
        /// <returns>DataSet</returns>  
        public static DataSet Query(string SQLStr)
        {
            // The adapter stores the result in a table named ds, so callers read it as Tables[0].
            // An NpgsqlException is rethrown after the connection is closed, and the using block
            // disposes the connection on any other exception as well.
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            {
                DataSet ds = new DataSet();
                try
                {
                    conn.Open();
                    NpgsqlDataAdapter command = new NpgsqlDataAdapter(SQLStr, conn);
                    command.Fill(ds, "ds");
                    conn.Close();
                }
                catch (NpgsqlException ex)
                {
                    conn.Close();
                    throw ex;
                }
                return ds;
            }
        }



        /// <summary>  
        /// 执行查询语句，返回第一行第一列的值  
        /// </summary>  
        /// <param name="SQLString">查询语句</param>  
        /// <returns>查询结果（object），无结果时为null</returns>  
        public static object GetSingle(string SQLString)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            {
                using (NpgsqlCommand cmd = new NpgsqlCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();

                        object obj = cmd.ExecuteScalar();
                        // Both no row (null) and a database NULL (DBNull) are returned as null.
                        if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
                        {
                            connection.Close();
                            return null;
                        }
                        else
                        {
                            connection.Close();
                            return obj;
                        }
                    }
                    catch (NpgsqlException e)
                    {
                        connection.Close();
                        throw e;
                    }
                }
            }
        }


        #region 测试连接
        /// <summary>
        /// 测试连接
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool TestConnection(out string msg)
        {
            // Returns false, with the exception message in msg, when opening fails with an
            // NpgsqlException; exceptions of other types are not caught. On success msg stays
            // empty.
            bool isSuccess = false;
            msg = "";
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    if (connection.State == System.Data.ConnectionState.Open)
                    {
                        isSuccess = true;
                    }
                    connection.Close();
                }
                catch (NpgsqlException ex)
                {
                    connection.Close();
                    msg = ex.Message;
                }
            }
            return isSuccess;
        }

        #endregion

        #endregion

    }
}
