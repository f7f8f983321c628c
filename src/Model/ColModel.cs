/*
 * Carries one table column's metadata and the names and types derived from it for code generation.
 * The generators compare its string flags literally: Nullable "N" means required and IsPK "1"
 * means key column, and any other value counts as the opposite.
 */
namespace selvoVel.Model
{
    /// <summary>
    /// 列信息
    /// </summary>
    public class ColModel
    {
        /// <summary>
        /// 是否作为查询条件
        /// </summary>
        public bool QCondition { get; set; }

        /// <summary>
        /// 列名
        /// </summary>
        public string Column_Name { get; set; }

        /// <summary>
        /// 列注释
        /// </summary>
        public string Column_Comments { get; set; }

        public string Column_Name_Lower { get; set; }

        public string Column_Name_Upper { get; set; }

        public string Column_Name_Camel { get; set; }

        public string Column_Name_Pascal { get; set; }

        /// <summary>
        /// Type name written into generated Java fields and accessors.
        /// </summary>
        public string Column_Name_Java_Type { get; set; }

        /// <summary>
        /// Used as jdbcType in resultMap entries and in #{...} parameters.
        /// </summary>
        public string Column_Name_Jdbc_Type { get; set; }

        /// <summary>
        /// Filled by DataChange.GetCSharpType from a DataColumn's DataType.Name, such as Int32.
        /// </summary>
        public string Column_Name_CSharp_Type { get; set; }

        /// <summary>
        /// 数据库中的类型
        /// </summary>
        public string Data_Type { get; set; }

        /// <summary>
        /// 可为空：Y/N
        /// </summary>
        public string Nullable { get; set; }

        /// <summary>
        /// 是否主键：1/0
        /// </summary>
        public string IsPK { get; set; }

        public string Constraint_Name { get; set; }

        /// <summary>
        /// Nullable so that DataChange.ToList leaves it null when the database value is DBNull.
        /// </summary>
        public long? Data_Length { get; set; }

        public string Data_Default { get; set; }

        public long? Char_Length { get; set; }

        public long? Data_Precision { get; set; }

        public long? Data_Scale { get; set; }

        /// <summary>
        /// 显示长度，见DBInfoHelper.GetNumberTypeLength
        /// </summary>
        public long? Data_Length_Ex { get; set; }

        public string Extra { get; set; }
    }
}
