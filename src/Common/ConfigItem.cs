/*
 * Holds the values substituted into templates, namely project settings, the current table's names
 * and the code fragments built for it, and applies them to text by placeholder replacement. Both
 * replace methods read the shared GlobalConfig.Item, plus GlobalConfig.Config for connection
 * values, so these must be filled before any text is processed; the table method resolves table
 * placeholders first and then hands the result to the project replacement.
 */
using System.Text;

namespace selvoVel.Common
{
    /// <summary>
    /// 模板参数
    /// </summary>
    public class ConfigItem
    {
        #region 项目参数
        public string Author { get; set; }
        public string PackageName { get; set; }
        public string GroupId { get; set; }
        public string ArtifactId { get; set; }
        public string IP { get; set; }
        public string Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DataBase { get; set; }
        #endregion

        #region 表参数
        public string Table_Name { get; set; }
        public string Table_Name_Pascal { get; set; }
        public string Table_Comments { get; set; }
        public string Table_Name_Pascal_FirstLetterToLower { get; set; }
        public string PrivateFields { get; set; }
        public string PublicAttributes { get; set; }
        public string BaseValidate { get; set; }
        public string BaseValidateNotContainPKColumn { get; set; }
        public string BaseResultMap { get; set; }
        public string Base_Column_List { get; set; }
        public string insert { get; set; }
        public string insertSelective { get; set; }
        public string updateByPrimaryKey { get; set; }
        public string updateByPrimaryKeySelective { get; set; }
        #endregion

        #region 替换参数
        /// <summary>
        /// 替换项目参数占位符，连接参数取自GlobalConfig.Config
        /// </summary>
        public static string ReplaceParameter(string text)
        {
            // Placeholders are matched literally and case-sensitively; a placeholder missing from
            // this list stays in the text, and a null value removes its placeholder because
            // StringBuilder.Replace treats null as empty.
            ConfigItem item = GlobalConfig.Item;
            StringBuilder sb = new StringBuilder(text);
            sb.Replace("${GroupId}", item.GroupId);
            sb.Replace("${ArtifactId}", item.ArtifactId);
            sb.Replace("${PackageName}", item.PackageName);
            sb.Replace("${Author}", item.Author);
            // Connection placeholders take their values from GlobalConfig.Config, not from this
            // item's own IP, Port, UserName, Password and DataBase properties.
            sb.Replace("${IP}", GlobalConfig.Config.IP);
            sb.Replace("${Port}", GlobalConfig.Config.Port);
            sb.Replace("${UserName}", GlobalConfig.Config.Name);
            sb.Replace("${Password}", GlobalConfig.Config.Pwd);
            sb.Replace("${DataBase}", GlobalConfig.Config.Instance);
            return sb.ToString();
        }

        /// <summary>
        /// 替换文件名中的表参数占位符，再替换项目参数
        /// </summary>
        public static string ReplaceParameter_Table(string fileName)
        {
            ConfigItem item = GlobalConfig.Item;
            StringBuilder sb = new StringBuilder(fileName);
            // 长名称先替换，避免被前缀相同的短名称截断
            sb.Replace("${Table_Name_Pascal_FirstLetterToLower}", item.Table_Name_Pascal_FirstLetterToLower);
            sb.Replace("${Table_Name_Pascal}", item.Table_Name_Pascal);
            sb.Replace("${Table_Name}", item.Table_Name);
            // Project placeholders are replaced afterwards, so a name may mix both kinds:
            // ${Table_Name_Pascal}Mapper.xml with Table_Name_Pascal TbTest gives TbTestMapper.xml.
            return ReplaceParameter(sb.ToString());
        }
        #endregion
    }
}
