/*
 * Runs SQL text against a database that Enterprise Library's DatabaseFactory builds from the
 * configuration entry "MySql_DB", and returns the rows as a DataSet. Query calls InitDB first, so
 * the static Database is created on first use and then shared by later calls. Failures come back
 * as a plain Exception that carries only the original message. TestConnection sends a trivial
 * select through Query and turns any failure into false plus that message.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
namespace selvoVel.Common
{
	/// <summary>
	/// 使用Microsoft企业库的数据访问块
	/// </summary>
	public class DbHelperMySql
	{
        /// <summary>
        /// Stays null until a creation succeeds.
        /// </summary>
        private static Database db;
        #region SQL语句
        public static DataSet Query(string SQLStr)
        {
           
            InitDB();
            DataSet ds = new DataSet();
            try
            {
                DbCommand Cmd = db.GetSqlStringCommand(SQLStr);
                ds = db.ExecuteDataSet(Cmd);
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are
                // dropped.
                throw new Exception(ex.Message);
            }
            return ds;
        }
        private static void InitDB()
        {
            if (db == null)
            {
                try
                {
                    db = DatabaseFactory.CreateDatabase("MySql_DB");
                }
                catch (Exception ex)
                {
                   
                    // A creation failure reaches the caller as Query's own errors do and leaves db
                    // null, so the next call tries again.
                    throw new Exception(ex.Message);
                }
               
            }
        }
        /// <summary>
        /// 测试数据库是否可用
        /// </summary>
        /// <returns></returns>
        public static bool TestConnection(out string msg)
        {
            bool result = false;
            // On success msg stays empty.
            msg = "";
            try
            {
                // Going through Query means this also creates the database on first use.
                Query("select 'ok' ");
                result = true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return result;
        }

        #endregion
    }
}
