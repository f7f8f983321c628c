using System.Windows.Forms;
namespace selvoVel.Common
{
    /// <summary>
    /// Pairs a display key with any value for a ComboBox entry.
    /// </summary>
    public class ListItem
    {
        /// <summary>
        /// Key
        /// </summary>
        public string Key
        {
            get;
            set;
        }
        /// <summary>
        /// Value
        /// </summary>
        public object Value
        {
            get;
            set;
        }
        /// <summary>
        /// ListItem
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="strValue"></param>
        public ListItem(string strKey, object strValue)
        {
            this.Key = strKey;
            this.Value = strValue;
        }
        /// <summary>
        /// 显示值
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The ComboBox shows items through ToString, so the Key is the visible text.
            return this.Key;
        }
        /// <summary>
        /// 通过值 查找下拉列表项
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static ListItem FindByValue(ComboBox cmb, string strValue)
        {
            // Every entry in cmb.Items must be a ListItem or the foreach cast throws. The first
            // match wins, and null is returned when nothing matches.
            foreach (ListItem item in cmb.Items) //循环遍历comboBox中的元素
            {
                // Compares the value's string form, so a Value of 5 matches "5". A null Value
                // throws here.
                if (item.Value.ToString() == strValue)
                {
                    return item;
                }
                
            }
            return null;
        }
        /// <summary>
        /// 按照键 查找下拉列表项
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static ListItem FindByKey(ComboBox cmb, string strText)
        {
            foreach (ListItem item in cmb.Items) //循环遍历comboBox中的元素
            {
                // Case-sensitive ordinal comparison, so "Abc" does not match "abc".
                if (item.Key == strText)
                {
                    return item;
                }

            }
            return null;
        }
    }
}
