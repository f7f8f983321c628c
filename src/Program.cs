/*
 * Starts the application: reads the database settings into GlobalConfig.Config, builds connection
 * strings, tests the connection for MySQL and PostgreSQL, then opens either the test form or the
 * new-project form. A failed connection test only shows a message; a form still opens afterwards.
 */
using selvoVel.Common;
using System;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace selvoVel
{
    public static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。参数test打开frmTest
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Visual styles and text rendering must be set before any form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs before the connection check so GlobalConfig.Config.DB and the connection
            // strings are already set.
            LoadConfig();
            string msg = "";
            bool isSuccess = true;
            // Only MySQL and PostgreSQL are tested; for any other database isSuccess stays true
            // and no message appears.
            if (GlobalConfig.Config.DB == EnumDB.MySQL)
            {
                isSuccess = DbHelperMySql.TestConnection(out msg);
            }
            else if (GlobalConfig.Config.DB == EnumDB.PostgreSQL)
            {
                isSuccess = DbHelperPostgreSQL.TestConnection(out msg);
            }
            if (!isSuccess)
            {
                MessageBox.Show(msg);
            }
            // Only the exact first argument "test" opens the test form.
            if (args.Length > 0 && args[0] == "test")
            {
                RunTest();
            }
            else
            {
                Application.Run(new frmNewProject());
            }
        }

        /// <summary>
        /// frmTest需要WPF，单独成方法，正常启动时不编译它
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunTest()
        {
            // The JIT compiles a method on its first call, so frmTest and its dependencies are
            // resolved only when this method runs.
            Application.Run(new frmTest());
        }

        /// <summary>
        /// 从配置文件读取数据库配置
        /// </summary>
        public static void LoadConfig()
        {
            // Enum.Parse throws when the DB setting is missing or not an EnumDB member name; the
            // match is case-sensitive.
            GlobalConfig.Config.DB = (EnumDB)Enum.Parse(typeof(EnumDB), ConfigurationManager.AppSettings["DB"]);
            GlobalConfig.Config.IP = ConfigurationManager.AppSettings["IP"];
            GlobalConfig.Config.Port = ConfigurationManager.AppSettings["Port"];
            GlobalConfig.Config.Name = ConfigurationManager.AppSettings["Name"];
            GlobalConfig.Config.Pwd = ConfigurationManager.AppSettings["Pwd"];
            GlobalConfig.Config.Instance = ConfigurationManager.AppSettings["Instance"];
            SetConnectionString();
        }

        /// <summary>
        /// 由GlobalConfig.Config生成PostgreSQL、Oracle连接字符串
        /// </summary>
        public static void SetConnectionString()
        {
            DBConfig config = GlobalConfig.Config;
            DbHelperPostgreSQL.ConnectionString = "Host=" + config.IP + ";Port=" + config.Port + ";Database=" + config.Instance + ";Username=" + config.Name + ";Password=" + config.Pwd + ";";
            DbHelperOra.ConnectionString = "Data Source=" + config.IP + ":" + config.Port + "/" + config.Instance + ";User Id=" + config.Name + ";Password=" + config.Pwd + ";";
        }
    }
}
