/*
 * Builds the text pieces of generated Java and MyBatis code from a table's column list: name
 * conversion first, then Java fields and accessors, a Swagger request class, required-field checks
 * and mapper XML fragments. Every generator walks the List<ColModel> in order and reads names and
 * types already stored on each column, so Column_Name_Camel, Column_Name_Pascal,
 * Column_Name_Java_Type and Column_Name_Jdbc_Type must be filled before calling them. Key columns
 * are recognized only by IsPK "1" and required columns only by Nullable "N".
 */
using selvoVel.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace selvoVel.Common
{
    /// <summary>
    /// 代码生成辅助方法
    /// </summary>
    public class CodeHelper
    {
        #region 命名转换
        /// <summary>
        /// 按分隔符转为帕斯卡命名：tb_test → TbTest，CREATE_TIME → CreateTime，milarioDemo → MilarioDemo
        /// </summary>
        public static string ConvertToPascal(string name, string separator)
        {
            // 全大写的名称（如Oracle列名）先转小写，其余保留原有大小写
            if (name == name.ToUpper())
            {
                // An all-upper-case name is lowered first so that CREATE_TIME ends as CreateTime
                // rather than CREATETIME; mixed-case names such as tbTest keep their inner
                // capitals.
                name = name.ToLower();
            }
            StringBuilder sb = new StringBuilder();
            // Empty pieces from doubled, leading or trailing separators are dropped, so part[0]
            // always exists; tb__test still gives TbTest, and a name without the separator is a
            // single piece, so tbTest gives TbTest.
            foreach (string part in name.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                sb.Append(char.ToUpper(part[0])).Append(part.Substring(1));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 按分隔符转为驼峰命名：tb_test → tbTest
        /// </summary>
        public static string ConvertToCamel(string name, string separator)
        {
            // Pascal form first, then its first letter lowered: CREATE_TIME → CreateTime →
            // createTime.
            return FirstLetterToLower(ConvertToPascal(name, separator));
        }

        /// <summary>
        /// 首字母小写
        /// </summary>
        public static string FirstLetterToLower(string s)
        {
            // Null and empty input come back unchanged, which avoids reading s[0] of an empty
            // string.
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            return char.ToLower(s[0]) + s.Substring(1);
        }
        #endregion

        #region Java实体
        /// <summary>
        /// 私有字段，每个字段带列注释
        /// </summary>
        public static string GetPrivateFields(List<ColModel> cols)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ColModel col in cols)
            {
                // Each column gives a Javadoc block holding its comment, the private field and a
                // blank line, all at four-space indent for a class body; a column with an empty
                // comment still gets the block.
                sb.AppendLine("    /**");
                sb.AppendLine("     * " + col.Column_Comments);
                sb.AppendLine("     */");
                sb.AppendLine("    private " + col.Column_Name_Java_Type + " " + col.Column_Name_Camel + ";");
                sb.AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// get/set方法
        /// </summary>
        public static string GetPublicAttributes(List<ColModel> cols)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ColModel col in cols)
            {
                // Getter and setter use the Pascal form and the field the camel form, so they pair
                // with the fields from GetPrivateFields; for create_time with Java type T this
                // gives T getCreateTime() and setCreateTime(T createTime).
                sb.AppendLine("    public " + col.Column_Name_Java_Type + " get" + col.Column_Name_Pascal + "() {");
                sb.AppendLine("        return " + col.Column_Name_Camel + ";");
                sb.AppendLine("    }");
                sb.AppendLine();
                sb.AppendLine("    public void set" + col.Column_Name_Pascal + "(" + col.Column_Name_Java_Type + " " + col.Column_Name_Camel + ") {");
                sb.AppendLine("        this." + col.Column_Name_Camel + " = " + col.Column_Name_Camel + ";");
                sb.AppendLine("    }");
                sb.AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Swagger请求实体 Req表名.java，包名为 package.viewpojo，注解为springdoc使用的OpenAPI 3 @Schema
        /// </summary>
        public static string GetModel_Swagger(string tableName, List<ColModel> cols, string tableComments, string package, string author)
        {
            // tb_test becomes ReqTbTest, used both as the Java class name and as the @Schema name.
            string className = "Req" + ConvertToPascal(tableName, "_");
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("package " + package + ".viewpojo;");
            sb.AppendLine();
            // The imports are fixed rather than chosen from the column types, so fields of type
            // BigDecimal, Time, Timestamp or Date resolve whatever mix of columns the table has.
            sb.AppendLine("import io.swagger.v3.oas.annotations.media.Schema;");
            sb.AppendLine("import java.math.BigDecimal;");
            sb.AppendLine("import java.sql.Time;");
            sb.AppendLine("import java.sql.Timestamp;");
            sb.AppendLine("import java.util.Date;");
            sb.AppendLine();
            sb.AppendLine("/**");
            sb.AppendLine(" * " + tableComments);
            sb.AppendLine(" * @author " + author);
            sb.AppendLine(" */");
            sb.AppendLine("@Schema(name = \"" + className + "\", description = \"" + tableComments + "\")");
            sb.AppendLine("public class " + className + " {");
            sb.AppendLine();
            foreach (ColModel col in cols)
            {
                // Nullable "N" marks the field REQUIRED; "Y", null or any other value gives
                // NOT_REQUIRED.
                sb.AppendLine("    @Schema(description = \"" + col.Column_Comments + "\", requiredMode = Schema.RequiredMode." + (col.Nullable == "N" ? "REQUIRED" : "NOT_REQUIRED") + ")");
                sb.AppendLine("    private " + col.Column_Name_Java_Type + " " + col.Column_Name_Camel + ";");
                sb.AppendLine();
            }
            // Accessors come from GetPublicAttributes, so they use the same camel and Pascal names
            // as the fields written above.
            sb.Append(GetPublicAttributes(cols));
            sb.AppendLine("}");
            return sb.ToString();
        }
        #endregion

        #region 校验
        /// <summary>
        /// 控制器保存前对请求req的校验：不可为空的列必须有值。
        /// containPK为"1"时包含主键列（修改），为"0"时不含主键列（新增）
        /// </summary>
        public static string GetBaseValidate(List<ColModel> cols, string containPK)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ColModel col in cols)
            {
                // Nullable columns are skipped, and key columns are skipped unless containPK is
                // exactly "1". For a required key id and a required name: "0" checks only name,
                // "1" checks id and name.
                if (col.Nullable != "N" || (col.IsPK == "1" && containPK != "1"))
                {
                    continue;
                }
                // The message names the column by its comment, falling back to the raw column name
                // when the comment is null or empty.
                string name = string.IsNullOrEmpty(col.Column_Comments) ? col.Column_Name : col.Column_Comments;
                // The output is Java for a method whose request variable is named req; it calls
                // ObjectUtils, ResponseUtil and ResultCodeEnum, which the target project has to
                // provide.
                sb.AppendLine("        if (ObjectUtils.isEmpty(req.get" + col.Column_Name_Pascal + "())) {");
                sb.AppendLine("            return ResponseUtil.fail(ResultCodeEnum.PARAM_ERROR, \"" + name + "不能为空\");");
                sb.AppendLine("        }");
            }
            return sb.ToString();
        }
        #endregion

        #region MyBatis映射
        /// <summary>
        /// resultMap中的id与result行
        /// </summary>
        public static string GetBaseResultMap(List<ColModel> cols)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ColModel col in cols)
            {
                // The key column becomes an <id> element and every other column a <result>, each
                // mapping the database column to its camel-case property.
                sb.AppendLine("    <" + (col.IsPK == "1" ? "id" : "result") + " column=\"" + col.Column_Name + "\" property=\"" + col.Column_Name_Camel + "\" jdbcType=\"" + col.Column_Name_Jdbc_Type + "\" />");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 列清单：a, b, c
        /// </summary>
        public static string GetBase_Column_List(List<ColModel> cols)
        {
            // Columns keep list order, e.g. id, name, create_time.
            return string.Join(", ", cols.ConvertAll(o => o.Column_Name));
        }

        /// <summary>
        /// insert into 表名 之后的部分：(列) values (参数)
        /// </summary>
        public static string GetInsert(List<ColModel> cols)
        {
            // Column names and parameters come from the same list in the same order, so the nth
            // column lines up with the nth #{...} value.
            return "(" + GetBase_Column_List(cols) + ")" + Environment.NewLine
                + "    values (" + string.Join(", ", cols.ConvertAll(GetParameter)) + ")";
        }

        /// <summary>
        /// insert into 表名 之后的部分，只插入不为null的属性
        /// </summary>
        public static string GetInsertSelective(List<ColModel> cols)
        {
            StringBuilder sb = new StringBuilder();
            // Both trim blocks loop over the same columns with the same null test, so a column and
            // its value are kept or dropped together; suffixOverrides removes the comma after the
            // last kept entry.
            sb.AppendLine("    <trim prefix=\"(\" suffix=\")\" suffixOverrides=\",\">");
            foreach (ColModel col in cols)
            {
                sb.AppendLine("      <if test=\"" + col.Column_Name_Camel + " != null\">" + col.Column_Name + ",</if>");
            }
            sb.AppendLine("    </trim>");
            sb.AppendLine("    <trim prefix=\"values (\" suffix=\")\" suffixOverrides=\",\">");
            foreach (ColModel col in cols)
            {
                sb.AppendLine("      <if test=\"" + col.Column_Name_Camel + " != null\">" + GetParameter(col) + ",</if>");
            }
            // Append rather than AppendLine, so the fragment ends right after </trim>.
            sb.Append("    </trim>");
            return sb.ToString();
        }

        /// <summary>
        /// update 表名 之后的部分：set 非主键列 where 主键
        /// </summary>
        public static string GetUpdateByPrimaryKey(List<ColModel> cols)
        {
            // Only non-key columns go into SET; the key column appears only in the WHERE clause.
            List<string> sets = cols.FindAll(o => o.IsPK != "1").ConvertAll(o => o.Column_Name + " = " + GetParameter(o));
            // For non-key name and create_time this gives "set name = #{...}," then a new line
            // indented with six spaces holding "create_time = #{...}", then a new line with the
            // where clause.
            return "set " + string.Join("," + Environment.NewLine + "      ", sets) + Environment.NewLine + GetWherePK(cols);
        }

        /// <summary>
        /// update 表名 之后的部分，只更新不为null的属性
        /// </summary>
        public static string GetUpdateByPrimaryKeySelective(List<ColModel> cols)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("    <set>");
            // Each non-key column is set only when its property is not null; MyBatis's <set>
            // element adds the SET keyword and drops the trailing comma.
            foreach (ColModel col in cols.FindAll(o => o.IsPK != "1"))
            {
                sb.AppendLine("      <if test=\"" + col.Column_Name_Camel + " != null\">" + col.Column_Name + " = " + GetParameter(col) + ",</if>");
            }
            sb.AppendLine("    </set>");
            sb.Append(GetWherePK(cols));
            return sb.ToString();
        }

        /// <summary>
        /// MyBatis参数：#{属性,jdbcType=类型}
        /// </summary>
        private static string GetParameter(ColModel col)
        {
            // For createTime with JDBC type TIMESTAMP this yields
            // #{createTime,jdbcType=TIMESTAMP}.
            return "#{" + col.Column_Name_Camel + ",jdbcType=" + col.Column_Name_Jdbc_Type + "}";
        }

        private static string GetWherePK(List<ColModel> cols)
        {
            // Takes the first column with IsPK "1"; when there is none, Find returns null and
            // reading Column_Name throws NullReferenceException.
            ColModel pk = cols.Find(o => o.IsPK == "1");
            return "    where " + pk.Column_Name + " = " + GetParameter(pk);
        }
        #endregion
    }
}
