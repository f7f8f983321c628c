/*
 * Describes one table as the Razor test form passes it to templates, which read it through Model.
 * Its column lists hold ColModel objects; the sample data puts the same instances in ltCols,
 * ltColsExclusionPKCol and PKCol.
 */
using System.Collections.Generic;

namespace selvoVel.Model
{
    /// <summary>
    /// 表信息
    /// </summary>
    public class TableModel
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string Table_Name { get; set; }

        public string Table_Name_Lower { get; set; }

        public string Table_Name_Upper { get; set; }

        public string Table_Name_Camel { get; set; }

        public string Table_Name_Pascal { get; set; }

        public string Table_Name_Pascal_FirstLetterToLower { get; set; }

        /// <summary>
        /// 表注释
        /// </summary>
        public string Table_Comments { get; set; }

        /// <summary>
        /// 全部列
        /// </summary>
        public List<ColModel> ltCols { get; set; }

        /// <summary>
        /// 除主键外的列
        /// </summary>
        public List<ColModel> ltColsExclusionPKCol { get; set; }

        /// <summary>
        /// 主键列
        /// </summary>
        public ColModel PKCol { get; set; }

        public string PackageName { get; set; }

        public string Author { get; set; }

        /// <summary>
        /// Date values are plain strings and are written into output exactly as stored.
        /// </summary>
        public string Date { get; set; }

        public string DateTime { get; set; }
    }
}
