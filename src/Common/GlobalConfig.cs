namespace selvoVel.Common
{
    /// <summary>
    /// 全局配置
    /// </summary>
    public class GlobalConfig
    {
        /// <summary>
        /// 数据库连接配置，启动时从配置文件读取
        /// </summary>
        public static DBConfig Config = new DBConfig();

        /// <summary>
        /// 生成项目时的参数
        /// </summary>
        public static ConfigItem Item = new ConfigItem();
    }

    /// <summary>
    /// 数据库连接配置
    /// </summary>
    public class DBConfig
    {
        public EnumDB DB { get; set; }

        public string IP { get; set; }

        public string Port { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Pwd { get; set; }

        /// <summary>
        /// 数据库名（Oracle为服务名）
        /// </summary>
        public string Instance { get; set; }
    }
}
