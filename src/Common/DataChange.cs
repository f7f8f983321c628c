/*
 * Moves query results into objects: ToList maps each DataTable row onto a new T by matching column
 * names to property names, and GetCSharpType records each column's .NET type from a result set's
 * schema. Both work only by name; a column without a matching property, or a property without a
 * matching column, is left alone.
 */
using selvoVel.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace selvoVel.Common
{
    /// <summary>
    /// DataTable与实体之间的转换
    /// </summary>
    public class DataChange
    {
        #region DataTable转List
        /// <summary>
        /// 按列名（不区分大小写）给同名属性赋值，并转换为属性的类型；DBNull保持为null
        /// </summary>
        public static List<T> ToList<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            PropertyInfo[] props = typeof(T).GetProperties();
            foreach (DataRow row in dt.Rows)
            {
                T model = new T();
                foreach (DataColumn col in dt.Columns)
                {
                    // The match ignores case, so a column named COLUMN_NAME fills the property
                    // Column_Name.
                    PropertyInfo prop = Array.Find(props, o => string.Equals(o.Name, col.ColumnName, StringComparison.OrdinalIgnoreCase));
                    if (prop == null || !prop.CanWrite || row[col] == DBNull.Value)
                    {
                        continue;
                    }
                    // Nullable properties are unwrapped because Convert.ChangeType cannot target
                    // Nullable<T>; a decimal 10 read for long? Data_Length becomes Int64 10. A
                    // value that cannot be converted throws.
                    Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    prop.SetValue(model, Convert.ChangeType(row[col], type), null);
                }
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region 获取C#类型
        /// <summary>
        /// 由空结果集的列类型设置每列的C#类型名，如Int32、String、DateTime
        /// </summary>
        public static void GetCSharpType(List<ColModel> ltCol, DataTable dt)
        {
            foreach (ColModel col in ltCol)
            {
                if (dt.Columns.Contains(col.Column_Name))
                {
                    // DataType.Name is the short name, e.g. Int32 rather than System.Int32;
                    // columns absent from dt keep their earlier value.
                    col.Column_Name_CSharp_Type = dt.Columns[col.Column_Name].DataType.Name;
                }
            }
        }
        #endregion
    }
}
