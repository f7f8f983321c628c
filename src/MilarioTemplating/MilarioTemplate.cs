/*
 * Renders a code template for one table by rewriting the Template string in stages. Render first
 * expands each <for-ltCols> and <for-ltColsExclusionPKCol> block once per column, splicing text at
 * the offsets Analysis records. It then replaces ${PKCol.…} placeholders, then table and global
 * placeholders, and last ${where}. Each stage works on the previous stage's output, so
 * placeholders copied into loop bodies are still replaced later. Render overwrites the instance's
 * Template, so a second call starts from already rendered text.
 */
using selvoVel.Common;
using selvoVel.Model;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace selvoVel.MilarioTemplating
{
    /// <summary>
    /// 代码模板解析与渲染
    /// </summary>
    public class MilarioTemplate
    {
        /// <summary>
        /// Blocks found by the last Analysis call, in template order; null until Analysis runs on a
        /// non-empty template.
        /// </summary>
        private List<MilarioTemplateEntry> ltFor;
        private List<MilarioTemplateEntry> ltForExclusionPKCol;
        private TableModel Table;
        private string Template = "";
        /// <summary>
        /// Tags match case-insensitively, and the lazy [\s\S]*? spans line breaks up to the nearest
        /// closing tag, so a block cannot contain another block of the same kind. Group 1 is the
        /// whole block and group 2 its inner content.
        /// </summary>
        private Regex rFor = new Regex("(<for-ltCols>([\\s\\S]*?)</for-ltCols>)", RegexOptions.IgnoreCase);
        private Regex rForExclusionPKCol = new Regex("(<for-ltColsExclusionPKCol>([\\s\\S]*?)</for-ltColsExclusionPKCol>)", RegexOptions.IgnoreCase);

        /// <summary>
        /// 构造
        /// </summary>
        public MilarioTemplate(TableModel table, string strTpl)
        {
            Table = table;
            Template = strTpl;
        }

        #region 解析

        /// <summary>
        /// 解析模板中的循环块
        /// </summary>
        public void Analysis()
        {
            // An empty template leaves both lists as they were, null on a new instance, which is
            // why Render checks for null.
            if (string.IsNullOrEmpty(Template))
            {
                return;
            }
            ltFor = GetEntries(rFor.Matches(Template));
            ltForExclusionPKCol = GetEntries(rForExclusionPKCol.Matches(Template));
        }

        private static List<MilarioTemplateEntry> GetEntries(MatchCollection matches)
        {
            List<MilarioTemplateEntry> entries = new List<MilarioTemplateEntry>();
            foreach (Match match in matches)
            {
                // These indexes are offsets into Template at the moment of matching and stop being
                // valid once Template changes.
                Group block = match.Groups[1];
                Group content = match.Groups[2];
                entries.Add(new MilarioTemplateEntry
                {
                    T = block.Value,
                    T_Index = block.Index,
                    T_Length = block.Length,
                    TC = content.Value,
                    TC_Index = content.Index,
                    TC_Length = content.Length
                });
            }
            return entries;
        }

        #endregion

        #region 渲染

        /// <summary>
        /// 渲染模板
        /// </summary>
        public string Render()
        {
            Analysis();
            if (ltFor != null && ltFor.Count > 0)
            {
                //从后往前替换，前面块的位置不受影响
                for (int index = ltFor.Count - 1; index >= 0; index--)
                {
                    HandleColumnInfo_ltCols(ltFor[index]);
                }
                // Expanding the ltCols blocks shifts the text, so the template is matched again
                // before the ltColsExclusionPKCol offsets are used; with no ltCols block, the
                // first offsets are still valid.
                Analysis();
            }
            if (ltForExclusionPKCol != null && ltForExclusionPKCol.Count > 0)
            {
                // Also processed last to first, so the offsets of the blocks not yet replaced stay
                // valid.
                for (int index = ltForExclusionPKCol.Count - 1; index >= 0; index--)
                {
                    HandleColumnInfo_ltColsExclusionPKCol(ltForExclusionPKCol[index]);
                }
            }
            HandleColumnInfo_PKCol();
            HandleTableInfo();
            // HandleWhere runs last, so the where block it inserts is not scanned for other
            // placeholders.
            HandleWhere();
            return Template;
        }

        #endregion

        #region 表信息

        private void HandleTableInfo()
        {
            Template = HandleTableInfo(Template);
        }

        /// <summary>
        /// 替换表信息及全局配置占位符
        /// </summary>
        public string HandleTableInfo(string template)
        {
            StringBuilder sb = new StringBuilder(template);
            // Date and DateTime are filled only when empty, so they stay on the Table and are
            // reused by later renders of it.
            if (string.IsNullOrEmpty(Table.Date))
            {
                Table.Date = DateTime.Now.ToString("yyyy-MM-dd");
            }
            if (string.IsNullOrEmpty(Table.DateTime))
            {
                Table.DateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Copies the connection settings into the shared GlobalConfig.Item before
            // substituting, overwriting whatever it held.
            GlobalConfig.Item.IP = GlobalConfig.Config.IP;
            GlobalConfig.Item.Port = GlobalConfig.Config.Port;
            GlobalConfig.Item.UserName = GlobalConfig.Config.Name;
            GlobalConfig.Item.Password = GlobalConfig.Config.Pwd;
            GlobalConfig.Item.DataBase = GlobalConfig.Config.Instance;

            // Each placeholder is matched as literal text including its closing brace, so ${Date}
            // never matches inside ${DateTime}. Values are inserted as they are, and a placeholder
            // inside an inserted value is replaced only if a later call handles it. A null value
            // removes the placeholder, because StringBuilder.Replace treats null as empty.
            sb.Replace("${GroupId}", GlobalConfig.Item.GroupId);
            sb.Replace("${ArtifactId}", GlobalConfig.Item.ArtifactId);
            sb.Replace("${IP}", GlobalConfig.Item.IP);
            sb.Replace("${Port}", GlobalConfig.Item.Port);
            sb.Replace("${UserName}", GlobalConfig.Item.UserName);
            sb.Replace("${Password}", GlobalConfig.Item.Password);
            sb.Replace("${DataBase}", GlobalConfig.Item.DataBase);
            sb.Replace("${Author}", Table.Author);
            sb.Replace("${Date}", Table.Date);
            sb.Replace("${DateTime}", Table.DateTime);
            sb.Replace("${PackageName}", Table.PackageName);
            sb.Replace("${Table_Comments}", Table.Table_Comments);
            sb.Replace("${Table_Name_Pascal_FirstLetterToLower}", Table.Table_Name_Pascal_FirstLetterToLower);
            sb.Replace("${Table_Name_Pascal}", Table.Table_Name_Pascal);
            sb.Replace("${Table_Name_Camel}", Table.Table_Name_Camel);
            sb.Replace("${Table_Name_Upper}", Table.Table_Name_Upper);
            sb.Replace("${Table_Name_Lower}", Table.Table_Name_Lower);
            sb.Replace("${Table_Name}", Table.Table_Name);
            sb.Replace("${PrivateFields}", GlobalConfig.Item.PrivateFields);
            sb.Replace("${PublicAttributes}", GlobalConfig.Item.PublicAttributes);
            sb.Replace("${BaseValidate}", GlobalConfig.Item.BaseValidate);
            sb.Replace("${BaseValidateNotContainPKColumn}", GlobalConfig.Item.BaseValidateNotContainPKColumn);
            sb.Replace("${BaseResultMap}", GlobalConfig.Item.BaseResultMap);
            sb.Replace("${Base_Column_List}", GlobalConfig.Item.Base_Column_List);
            sb.Replace("${insert}", GlobalConfig.Item.insert);
            sb.Replace("${insertSelective}", GlobalConfig.Item.insertSelective);
            sb.Replace("${updateByPrimaryKey}", GlobalConfig.Item.updateByPrimaryKey);
            sb.Replace("${updateByPrimaryKeySelective}", GlobalConfig.Item.updateByPrimaryKeySelective);
            return sb.ToString();
        }

        #endregion

        #region 列信息

        private void HandleColumnInfo_ltCols(MilarioTemplateEntry ltEntry)
        {
            ExpandColumns(ltEntry, Table.ltCols);
        }

        private void HandleColumnInfo_ltColsExclusionPKCol(MilarioTemplateEntry ltEntry)
        {
            ExpandColumns(ltEntry, Table.ltColsExclusionPKCol);
        }

        /// <summary>
        /// 按列展开循环块，并去掉末尾的逗号
        /// </summary>
        private void ExpandColumns(MilarioTemplateEntry ltEntry, IEnumerable<ColModel> cols)
        {
            // Each column gets a fresh copy of the block body with its ${Col.…} placeholders
            // filled; both loop kinds use the Col prefix.
            StringBuilder result = new StringBuilder();
            foreach (ColModel col in cols)
            {
                StringBuilder block = new StringBuilder(ltEntry.TC);
                ReplaceColumn(block, "Col", col);
                result.Append(block);
            }
            // The whole block, tags included, is replaced by the expansion, and an empty column
            // list replaces it with nothing. TrimEnd drops only commas at the very end: a body
            // ${Col.Column_Name}, over columns ID and NAME gives ID,NAME, and then ID,NAME, but a
            // comma followed by a line break is kept.
            string before = Template.Substring(0, ltEntry.T_Index);
            string after = Template.Substring(ltEntry.T_Index + ltEntry.T_Length);
            Template = before + result.ToString().TrimEnd(',') + after;
        }

        /// <summary>
        /// Fills ${PKCol.…} placeholders from Table.PKCol anywhere in the template.
        /// </summary>
        private void HandleColumnInfo_PKCol()
        {
            StringBuilder sb = new StringBuilder(Template);
            ReplaceColumn(sb, "PKCol", Table.PKCol);
            Template = sb.ToString();
        }

        private static void ReplaceColumn(StringBuilder sb, string prefix, ColModel col)
        {
            // With prefix Col, ${Col.Column_Name} is replaced; its closing brace keeps it from
            // touching ${Col.Column_Name_Lower}.
            string head = "${" + prefix + ".";
            sb.Replace(head + "Column_Name}", col.Column_Name);
            sb.Replace(head + "Column_Comments}", col.Column_Comments);
            sb.Replace(head + "Column_Name_Lower}", col.Column_Name_Lower);
            sb.Replace(head + "Column_Name_Upper}", col.Column_Name_Upper);
            sb.Replace(head + "Column_Name_Camel}", col.Column_Name_Camel);
            sb.Replace(head + "Column_Name_Pascal}", col.Column_Name_Pascal);
            sb.Replace(head + "Column_Name_Java_Type}", col.Column_Name_Java_Type);
            sb.Replace(head + "Column_Name_Jdbc_Type}", col.Column_Name_Jdbc_Type);
            sb.Replace(head + "Column_Name_CSharp_Type}", col.Column_Name_CSharp_Type);
            sb.Replace(head + "Data_Type}", col.Data_Type);
        }

        #endregion

        #region 查询条件

        /// <summary>
        /// 根据查询条件列生成MyBatis的where块
        /// </summary>
        private void HandleWhere()
        {
            // Only columns flagged QCondition take part; when there are none, ${where} is left in
            // the template unchanged.
            List<ColModel> conditionCols = Table.ltCols.FindAll(col => col.QCondition);
            if (conditionCols == null || conditionCols.Count == 0)
            {
                return;
            }
            StringBuilder where = new StringBuilder();
            where.AppendLine("<where>");
            // Oracle treats Data_Type DATE as a date; every other database uses the branch below,
            // where only Data_Type datetime counts as a date.
            if (GlobalConfig.Config.DB == EnumDB.Oracle)
            {
                foreach (ColModel col in conditionCols)
                {
                    // A date column produces two optional bounds, both inclusive: edate_ ends the
                    // range at 23:59:59 of that day and sdate_ starts it at 00:00:00. < and > are
                    // written as &lt; and &gt; because the output is XML, and doubled braces in
                    // the format give a literal #{…}; with Column_Name_Camel createTime, the
                    // parameter is #{edate_createTime}.
                    if (col.Data_Type == "DATE")
                    {
                        where.AppendLine(string.Format("          <if test=\"edate_{0} != null and edate_{0} !=''\">AND {1} &lt;= to_date(#{{edate_{0}}}||' 23:59:59','yyyy-mm-dd hh24:mi:ss')</if>", col.Column_Name_Camel, col.Column_Name));
                        where.AppendLine(string.Format("          <if test=\"sdate_{0} != null and sdate_{0} !=''\">AND {1} &gt;= to_date(#{{sdate_{0}}}||' 00:00:00','yyyy-mm-dd hh24:mi:ss')</if>", col.Column_Name_Camel, col.Column_Name));
                    }
                    else
                    {
                        where.AppendLine(string.Format("          <if test=\"{0} != null and {0} !=''\">AND {1} = #{{{0}}}</if>", col.Column_Name_Camel, col.Column_Name));
                    }
                }
            }
            else
            {
                foreach (ColModel col in conditionCols)
                {
                    // Same bounds as in the Oracle branch, built by appending the time text to the
                    // parameter with concat instead of to_date.
                    if (col.Data_Type == "datetime")
                    {
                        where.AppendLine(string.Format("          <if test=\"edate_{0} != null and edate_{0} !=''\">AND {1} &lt;= concat(#{{edate_{0}}},' 23:59:59')</if>", col.Column_Name_Camel, col.Column_Name));
                        where.AppendLine(string.Format("          <if test=\"sdate_{0} != null and sdate_{0} !=''\">AND {1} &gt;= concat(#{{sdate_{0}}},' 00:00:00')</if>", col.Column_Name_Camel, col.Column_Name));
                    }
                    else
                    {
                        where.AppendLine(string.Format("          <if test=\"{0} != null and {0} !=''\">AND {1} = #{{{0}}}</if>", col.Column_Name_Camel, col.Column_Name));
                    }
                }
            }
            where.AppendLine("        </where>");
            StringBuilder sb = new StringBuilder(Template);
            // Every ${where} in the template gets the same block.
            sb.Replace("${where}", where.ToString());
            Template = sb.ToString();
        }

        #endregion
    }
}
