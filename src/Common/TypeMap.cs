/*
 * Maps database column types to Java type names and JDBC type names, using static lookup tables
 * that TypeMap builds lazily. Each public method first calls init, which fills a table only while
 * it is still null, so the tables are built once and shared by all later calls. GetJavaType tries
 * the PostgreSQL table when the configured database is PostgreSQL, then falls back to the C#
 * type-name table through GetJavaTypeByCSharpType, and finally to "Object". GetJDBCType uses only
 * the PostgreSQL table and falls back to "OTHER". Types is the row record for the PostgreSQL
 * table.
 */
using System;
using System.Collections.Generic;
using selvoVel.Model;

namespace selvoVel.Common
{
    /// <summary>
    /// 类型监控及管理操作对象。
    /// </summary>
    public class TypeMap
    {

        #region 类型监控及管理变量
        /// <summary>
        /// Oracle类型与Java类型映射列表。
        /// </summary>
        private static List<Types> ltType_Oracle;
        /// <summary>
        /// MySQL类型与Java类型映射列表。
        /// </summary>
        private static List<Types> ltType_MySQL;
        /// <summary>
        /// PostgreSQL类型与Java类型映射列表。
        /// </summary>
        private static List<Types> ltType_PostgreSQL;
        /// <summary>
        /// C#类型与Java类型映射表。
        /// </summary>
        private static Dictionary<string, string> CSharpTypeMapJavaType;
        #endregion

        /// <summary>
        /// 初始化类型监控及管理变量。
        /// </summary>
        private static void init()
        {
            // Each table is checked for null separately, so repeated calls never add entries a
            // second time; the Oracle and MySQL lists are created here with no entries.
            if (ltType_Oracle == null)
            {
                ltType_Oracle = new List<Types>();
            }
            if (ltType_MySQL == null)
            {
                ltType_MySQL = new List<Types>();
            }
            if (ltType_PostgreSQL == null)
            {
                // Entries are matched by exact, case-sensitive comparison of DBType with a
                // column's Data_Type, so each name must be spelled exactly as the Data_Type values
                // it should match; for example "int4" yields Java "Integer" and JDBC "INTEGER",
                // while "INT4" matches nothing.
                ltType_PostgreSQL = new List<Types>();
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "char",
                    JavaType = "String",
                    JDBCType = "CHAR"
                });
                // "bpchar" sits beside "char", so a Data_Type of either name maps to String with
                // JDBC CHAR.
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "bpchar",
                    JavaType = "String",
                    JDBCType = "CHAR"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "varchar",
                    JavaType = "String",
                    JDBCType = "VARCHAR"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "text",
                    JavaType = "String",
                    JDBCType = "VARCHAR"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "name",
                    JavaType = "String",
                    JDBCType = "VARCHAR"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "int2",
                    JavaType = "Integer",
                    JDBCType = "SMALLINT"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "int4",
                    JavaType = "Integer",
                    JDBCType = "INTEGER"
                });
                // int8 and oid both map to Long with JDBC BIGINT, while int2 and int4 stay
                // Integer.
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "int8",
                    JavaType = "Long",
                    JDBCType = "BIGINT"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "oid",
                    JavaType = "Long",
                    JDBCType = "BIGINT"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "numeric",
                    JavaType = "BigDecimal",
                    JDBCType = "NUMERIC"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "float4",
                    JavaType = "Float",
                    JDBCType = "REAL"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "float8",
                    JavaType = "Double",
                    JDBCType = "DOUBLE"
                });
                // money pairs Java Double with JDBC NUMERIC, whereas numeric pairs BigDecimal with
                // NUMERIC.
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "money",
                    JavaType = "Double",
                    JDBCType = "NUMERIC"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "date",
                    JavaType = "Date",
                    JDBCType = "DATE"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "time",
                    JavaType = "Time",
                    JDBCType = "TIME"
                });
                // The time-zone forms timetz and timestamptz map to the same Java and JDBC types
                // as time and timestamp.
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "timetz",
                    JavaType = "Time",
                    JDBCType = "TIME"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "timestamp",
                    JavaType = "Timestamp",
                    JDBCType = "TIMESTAMP"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "timestamptz",
                    JavaType = "Timestamp",
                    JDBCType = "TIMESTAMP"
                });
                // bool and bit both give Boolean with JDBC BIT.
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "bool",
                    JavaType = "Boolean",
                    JDBCType = "BIT"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "bit",
                    JavaType = "Boolean",
                    JDBCType = "BIT"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "bytea",
                    JavaType = "byte[]",
                    JDBCType = "BINARY"
                });
                // From here on, network, geometric, interval and varbit types map to Java Object
                // with JDBC OTHER; listing them makes GetJavaType return Object directly instead
                // of falling through to the column's C# type name.
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "cidr",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "inet",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "macaddr",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "box",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "circle",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "interval",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "line",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "lseg",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "path",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "point",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "polygon",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
                ltType_PostgreSQL.Add(new Types
                {
                    DBType = "varbit",
                    JavaType = "Object",
                    JDBCType = "OTHER"
                });
            }

            // Keys are C# type names without a namespace, such as "Int32" or "Byte[]";
            // Dictionary.Add throws on a duplicate key, and the null check keeps these adds from
            // running again on later calls.
            if (CSharpTypeMapJavaType == null)
            {
                CSharpTypeMapJavaType = new Dictionary<string, string>();
                CSharpTypeMapJavaType.Add("String", "String");
                CSharpTypeMapJavaType.Add("Int32", "Integer");
                CSharpTypeMapJavaType.Add("Int64", "Long");
                CSharpTypeMapJavaType.Add("Decimal", "BigDecimal");
                CSharpTypeMapJavaType.Add("DateTime", "Date");
                // TimeSpan maps to Timestamp, while DateTime maps to Date.
                CSharpTypeMapJavaType.Add("TimeSpan", "Timestamp");
                CSharpTypeMapJavaType.Add("Byte[]", "Byte[]");
                CSharpTypeMapJavaType.Add("Double", "Double");
                CSharpTypeMapJavaType.Add("Boolean", "Boolean");
            }
        }

        /// <summary>
        /// 通过基类ColModel对象获取Java类型
        /// </summary>
        /// <param name="col">列Model对象</param>
        /// <returns>string:Java类型</returns>
        public static string GetJavaType(ColModel col)
        {
            // An empty string means nothing has been found yet; each fallback below runs only
            // while result is still empty.
            string result = "";

            // init must run before any lookup, because the static tables stay null until it builds
            // them.
            init();

            // The PostgreSQL table is consulted only when the global configuration selects
            // PostgreSQL; for any other database the answer comes from the column's C# type name
            // alone.
            if (GlobalConfig.Config.DB == EnumDB.PostgreSQL)
            {
                // List.Find returns the first entry whose DBType equals Data_Type, or null when
                // none does, for example for a type name not listed in the table.
                var v = ltType_PostgreSQL.Find(o => o.DBType == col.Data_Type);
                if (v != null)
                {
                    result = v.JavaType;
                }
            }
            if (string.IsNullOrEmpty(result))
            {
                // Falls back to the column's C# type name; for example "Int64" gives "Long", and
                // that method itself returns "Object" for names it does not know.
                result = GetJavaTypeByCSharpType(col.Column_Name_CSharp_Type);
            }
            if (string.IsNullOrEmpty(result))
            {
                result = "Object";
            }

            // A PostgreSQL column with Data_Type "numeric" returns "BigDecimal" here even if its
            // C# type name would map differently, because the database table is tried first.
            return result;
        }

        /// <summary>
        ///  通过基类ColModel获取JDBCType类型
        /// </summary>
        /// <param name="col">列Model对象</param>
        /// <returns>string:JDBCType</returns>
        public static string GetJDBCType(ColModel col)
        {
            string result = "";

            init();

            // Unlike GetJavaType, there is no C# type fallback here; the JDBC type comes only from
            // the PostgreSQL table.
            if (GlobalConfig.Config.DB == EnumDB.PostgreSQL)
            {
                // Same exact, case-sensitive match as in GetJavaType; for example "int8" gives
                // "BIGINT".
                var v = ltType_PostgreSQL.Find(o => o.DBType == col.Data_Type);
                if (v != null)
                {
                    result = v.JDBCType;
                }
            }
            if (string.IsNullOrEmpty(result))
            {
                // Every non-PostgreSQL database, and every PostgreSQL type name missing from the
                // table, ends as "OTHER".
                result = "OTHER";
            }

            return result;
        }

        /// <summary>
        /// 通过C#类型返回Java类型
        /// </summary>
        /// <returns>string:Java类型</returns>
        public static string GetJavaTypeByCSharpType(string cSharpType)
        {
            string result = "";

            // init is called here too, so this method works even when it is called directly rather
            // than through GetJavaType.
            init();

            // The lookup needs the exact key, so "int32" or "System.Int32" is not found and ends
            // as "Object"; a null cSharpType makes ContainsKey throw ArgumentNullException.
            if(CSharpTypeMapJavaType.ContainsKey(cSharpType))
            {
                result = CSharpTypeMapJavaType[cSharpType];
            }

            if(string.IsNullOrEmpty(result))
            {
                result = "Object";
            }

            // Never empty: it is either a mapped Java name such as "Integer" or the "Object"
            // default.
            return result;
        }

    }

    /// <summary>
    /// 类型实体。
    /// </summary>
    public class Types
    {
        /// <summary>
        /// 通过Data_Type获取到的数据库中的Type类型。
        /// 不是Column_Name_CSharp_Type中的标准CSharp类型。
        /// </summary>
        public string DBType { get; set; }
        /// <summary>
        /// JDBC类型。
        /// </summary>
        public string JDBCType { get; set; }
        /// <summary>
        /// Java类型。
        /// </summary>
        public string JavaType { get; set; }
    }
}
