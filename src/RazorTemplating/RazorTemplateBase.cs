/*
 * Base class of each compiled template: the generated Execute appends text through Write and
 * WriteLiteral, and ToString returns everything written so far.
 */
using System.Text;

namespace selvoVel.RazorTemplating
{
    /// <summary>
    /// 编译后的Razor模板的基类，Model为模板的数据
    /// </summary>
    public abstract class RazorTemplateBase<TModel>
    {
        private readonly StringBuilder buffer = new StringBuilder();

        public TModel Model { get; set; }

        /// <summary>
        /// Razor生成的模板代码
        /// </summary>
        public abstract void Execute();

        /// <summary>
        /// Values are appended as they are, with no HTML encoding; null appends nothing, and a
        /// second Execute on the same instance adds after the first output.
        /// </summary>
        public void Write(object value)
        {
            buffer.Append(value);
        }

        public void WriteLiteral(object value)
        {
            buffer.Append(value);
        }

        public override string ToString()
        {
            return buffer.ToString();
        }
    }
}
