/*
 * Holds one loop block matched in a template: the full tagged text T and its inner content TC,
 * each with its start offset and length in the template string.
 */
namespace selvoVel.MilarioTemplating
{
    /// <summary>
    /// 模板中的循环块
    /// </summary>
    public class MilarioTemplateEntry
    {
        /// <summary>
        /// 整个块（含标签）
        /// </summary>
        public string T { get; set; }

        public int T_Index { get; set; }

        public int T_Length { get; set; }

        /// <summary>
        /// 块内容（不含标签）
        /// </summary>
        public string TC { get; set; }

        public int TC_Index { get; set; }

        public int TC_Length { get; set; }
    }
}
