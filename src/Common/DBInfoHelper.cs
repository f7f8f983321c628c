/*
 * Reads table and column metadata from whichever database GlobalConfig.Config.DB selects (Oracle,
 * MySQL or PostgreSQL) and turns it into TableModel and ColModel lists. GetColInfoByTable queries
 * the catalog with per-database SQL whose aliases line up the result columns. GetCSharpType then
 * adds .NET types from an empty query of the table itself, and a final pass normalizes defaults
 * and comments and fills the derived name and type fields. GetTable and GetTableInfo list the
 * tables in the same per-database way. Table and schema names placed inside catalog string
 * literals pass through EscapeLiteral first.
 */
using selvoVel.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace selvoVel.Common
{
    /// <summary>
    /// 获取数据库表、列信息
    /// </summary>
    public class DBInfoHelper
    {
        #region 获取列信息
        /// <summary>
        /// 获取列信息
        /// </summary>
        public static List<ColModel> GetColInfoByTable(string tableName, bool colSort)
        {
            // Stays empty when the configured database is none of the three handled below; the
            // later steps then do nothing and an empty list is returned.
            List<ColModel> ltCol = new List<ColModel>();
            if (GlobalConfig.Config.DB == EnumDB.Oracle)
            {
                // Oracle literals only need quotes doubled, so backslashes are left alone; the
                // same escaped name is used twice, in the primary-key subquery and in the outer
                // filter.
                string safeTableName = EscapeLiteral(tableName, false);
                // Reads from the USER_* views, so only tables owned by the connected user are
                // found, and the name is compared exactly as given. ISPK is '1' when the column
                // belongs to the table's primary-key constraint (type 'P'), else '0'.
                string sql = @" SELECT A.COLUMN_NAME as Column_Name,
                                       A.DATA_TYPE,
                                       B.COMMENTS Column_Comments,
                                       A.NULLABLE,
                                       A.DATA_LENGTH,
                                       CASE
                                         WHEN C.CONSTRAINT_NAME IS NULL THEN
                                          '0'
                                         ELSE
                                          '1'
                                       END AS ISPK,
                                       C.CONSTRAINT_NAME,
                                       A.DATA_DEFAULT,
                                       A.CHAR_LENGTH, A.DATA_PRECISION,A.DATA_SCALE
                                  FROM USER_TAB_COLUMNS A
                                  LEFT JOIN USER_COL_COMMENTS B
                                    ON A.TABLE_NAME = B.TABLE_NAME
                                   AND A.COLUMN_NAME = B.COLUMN_NAME
                                  LEFT JOIN (SELECT A.TABLE_NAME, A.COLUMN_NAME, A.CONSTRAINT_NAME
                                               FROM USER_CONS_COLUMNS A, USER_CONSTRAINTS B
                                              WHERE A.CONSTRAINT_NAME = B.CONSTRAINT_NAME
                                                AND B.CONSTRAINT_TYPE = 'P' AND B.TABLE_NAME = '" + safeTableName + "') C  ON A.TABLE_NAME = C.TABLE_NAME AND A.COLUMN_NAME = C.COLUMN_NAME WHERE A.TABLE_NAME = '" + safeTableName + "'";
                // Without sorting no ORDER BY is added, so rows come in whatever order the
                // database returns them.
                if (colSort)
                {
                    sql += " ORDER BY A.COLUMN_NAME";
                }
                ltCol = DataChange.ToList<ColModel>(DbHelperOra.Query(sql).Tables[0]);
            }
            else if (GlobalConfig.Config.DB == EnumDB.MySQL)
            {
                // Columns are aliased to the names the Oracle query returns. NULLABLE is mapped
                // from YES/NO to Y/N, ISPK comes from COLUMN_KEY 'PRI', and CONSTRAINT_NAME is
                // always empty. The schema is the configured Instance; both literals also double
                // backslashes, since MySQL treats backslash as an escape character in strings by
                // default.
                string sql = @"select COLUMN_NAME as 'Column_Name'
                        ,DATA_TYPE
                        ,COLUMN_COMMENT as 'Column_Comments'
                        ,case IS_NULLABLE when 'YES' then 'Y' when 'NO' then  'N'  else 'N' end 'NULLABLE'
                        ,CHARACTER_MAXIMUM_LENGTH as 'DATA_LENGTH'
                        ,CASE COLUMN_KEY WHEN  'PRI' THEN '1' ELSE '0' end 'ISPK'
                        ,'' as 'CONSTRAINT_NAME'
                        ,COLUMN_DEFAULT as 'DATA_DEFAULT'
                        ,CHARACTER_MAXIMUM_LENGTH as  'CHAR_LENGTH'
                        ,NUMERIC_PRECISION as 'DATA_PRECISION'
                        ,NUMERIC_SCALE as 'DATA_SCALE'
                        ,extra
                        from information_schema.columns
                   where  table_schema='" + EscapeLiteral(GlobalConfig.Config.Instance, true) + "' and TABLE_NAME = '" + EscapeLiteral(tableName, true) + "'";
                if (colSort)
                {
                    sql += " ORDER BY COLUMN_NAME";
                }
                ltCol = DataChange.ToList<ColModel>(DbHelperMySql.Query(sql).Tables[0]);
            }
            else if (GlobalConfig.Config.DB == EnumDB.PostgreSQL)
            {
                // Column types come from udt_name, and comments are joined from pg_description by
                // the table's regclass and the column's ordinal position.
                string safeTableName = EscapeLiteral(tableName, false);
                // Only the public schema is searched. Every column of a composite primary key is
                // marked with ISPK = '1'.
                string sql =
                    $@"select
                                col.table_schema,
                                col.table_name,
                                col.ordinal_position,
                                col.column_name ,
                                col.udt_name data_type,
                                col.character_maximum_length DATA_LENGTH,
                                col.numeric_precision DATA_PRECISION,
                                col.numeric_scale DATA_SCALE,
                                case IS_NULLABLE when 'YES' then 'Y' when 'NO' then  'N'  else 'N' end NULLABLE,
                                col.column_default DATA_DEFAULT,
                                des.description as Column_Comments,
                                CASE WHEN con.pk_name IS NULL THEN   '0' ELSE  '1'  END AS ISPK,
                                con.pk_name CONSTRAINT_NAME
                                from information_schema.columns col 
                                left join pg_description des on col.table_name::regclass = des.objoid and col.ordinal_position = des.objsubid
                                left join (SELECT
	                                pg_constraint.conname AS pk_name,
	                                pg_attribute.attname AS colname
                                FROM
	                                pg_constraint
	                                INNER JOIN pg_class ON pg_constraint.conrelid = pg_class.oid
	                                INNER JOIN pg_attribute ON pg_attribute.attrelid = pg_class.oid 
	                                AND pg_attribute.attnum = ANY(pg_constraint.conkey)
                                WHERE
	                                pg_class.relname = '{safeTableName}' 
	                                AND pg_constraint.contype = 'p')  con on col.column_name = con.colname
                                where
                                table_schema = 'public'
                                and table_name = '{safeTableName}'
                                 ";

                // Unlike the other two databases, the unsorted case still orders by
                // ordinal_position, the column order of the table definition.
                if (colSort)
                {
                    sql += " order by column_name ";
                }
                else
                {
                    sql += " order by ordinal_position ";
                }
                ltCol = DataChange.ToList<ColModel>(DbHelperPostgreSQL.Query(sql).Tables[0]);
            }
            // Must run after the list is filled, because it matches the catalog rows against a
            // zero-row query of the table to set each column's C# type.
            GetCSharpType(ltCol, tableName);
            foreach (var item in ltCol)
            {
                // Defaults are reduced to a single trimmed line, and both a missing default and
                // the text null become an empty string; for example, SYSDATE followed by a newline
                // becomes SYSDATE.
                if (item.Data_Default == null)
                {
                    item.Data_Default = "";
                }
                else
                {
                    item.Data_Default = item.Data_Default.Replace("\n", "").Trim();
                    if (item.Data_Default == "null")
                    {
                        item.Data_Default = "";
                    }
                }

                // Double quotes become single quotes and CR and LF are removed, so a substituted
                // comment is one line without double quotes.
                if (!string.IsNullOrEmpty(item.Column_Comments))
                {
                    if (item.Column_Comments.Contains("\""))
                    {
                        item.Column_Comments = item.Column_Comments.Replace("\"", "'");
                    }
                    if (item.Column_Comments.Contains("\n"))
                    {
                        item.Column_Comments = item.Column_Comments.Replace("\n", "");
                    }
                    if (item.Column_Comments.Contains("\r"))
                    {
                        item.Column_Comments = item.Column_Comments.Replace("\r", "");
                    }
                }
                // Derived names are built from the raw Column_Name with underscore as the word
                // separator.
                item.Column_Name_Camel = CodeHelper.ConvertToCamel(item.Column_Name, "_");
                item.Column_Name_Pascal = CodeHelper.ConvertToPascal(item.Column_Name, "_");
                item.Column_Name_Lower = item.Column_Name.ToLower();
                // Uses the Data_Type, Data_Precision, Data_Scale and Data_Length loaded by the
                // catalog query; see GetNumberTypeLength.
                item.Data_Length_Ex = GetNumberTypeLength(item);
                item.Column_Name_Java_Type = TypeMap.GetJavaType(item);
                item.Column_Name_Jdbc_Type = TypeMap.GetJDBCType(item);
                item.Column_Name_Upper = item.Column_Name.ToUpper();
            }
            return ltCol;
        }

        /// <summary>
        /// 转义SQL字符串常量中的特殊字符
        /// </summary>
        private static string EscapeLiteral(string value, bool escapeBackslash)
        {
            // Null passes through, and concatenating it between quotes yields an empty literal ''.
            if (value == null)
            {
                return null;
            }
            // Example: O'Brien becomes O''Brien; with escapeBackslash set, a\b also becomes a\\b.
            if (escapeBackslash)
            {
                value = value.Replace("\\", "\\\\");
            }
            return value.Replace("'", "''");
        }
        #endregion

        #region 获取C#类型

        /// <summary>
        /// The where 1=0 filter returns no rows but still gives a DataTable whose columns carry
        /// .NET data types, which DataChange.GetCSharpType applies to ltCol. For MySQL the table
        /// name is qualified with the configured schema.
        /// </summary>
        private static void GetCSharpType(List<ColModel> ltCol, string tableName)
        {
            if (GlobalConfig.Config.DB == EnumDB.Oracle)
            {
                string sql = " select * from " + tableName + " where 1=0";
                DataChange.GetCSharpType(ltCol, DbHelperOra.Query(sql).Tables[0]);
            }
            else if (GlobalConfig.Config.DB == EnumDB.MySQL)
            {
                string sql = " select * from " + GlobalConfig.Config.Instance + "." + tableName + " where 1=0";
                DataChange.GetCSharpType(ltCol, DbHelperMySql.Query(sql).Tables[0]);
            }
            else if (GlobalConfig.Config.DB == EnumDB.PostgreSQL)
            {
                string sql = " select * from " + tableName + " where 1=0";
                DataChange.GetCSharpType(ltCol, DbHelperPostgreSQL.Query(sql).Tables[0]);
            }
        }
        #endregion

        #region 获取表信息

        /// <summary>
        /// Converts the DataTable from GetTable into TableModel objects; each query returns a
        /// table-name column and a Table_Comments column.
        /// </summary>
        public static List<TableModel> GetTableInfo()
        {
            List<TableModel> ltTable = DataChange.ToList<TableModel>(GetTable());
            return ltTable;
        }

        public static DataTable GetTable()
        {
            // Oracle: tables of the connected user with their comments, sorted by name.
            if (GlobalConfig.Config.DB == EnumDB.Oracle)
            {
                string sql = @"SELECT A.TABLE_NAME, B.COMMENTS Table_Comments
                              FROM USER_TABLES A
                              LEFT JOIN USER_TAB_COMMENTS B
                              ON A.TABLE_NAME = B.TABLE_NAME ORDER BY TABLE_NAME";
                return DbHelperOra.Query(sql).Tables[0];
            }
            else if (GlobalConfig.Config.DB == EnumDB.MySQL)
            {
                // MySQL: every entry of information_schema.tables in the configured schema, with
                // no ORDER BY.
                string sql = "select table_name, table_comment Table_Comments ";
                sql += " from information_schema.tables ";
                sql += " where table_schema='" + EscapeLiteral(GlobalConfig.Config.Instance, true) + "'";
                return DbHelperMySql.Query(sql).Tables[0];
            }
            else
            {
                // Excludes tables whose names start with pg_ or sql_; the underscore is escaped
                // so that it matches only itself.
                string sql = @"SELECT
	                            relname AS TABLE_NAME,
	                            CAST ( obj_description ( oid, 'pg_class' ) AS VARCHAR ) AS Table_Comments
                            FROM
	                            pg_class C 
                            WHERE
	                            relkind = 'r' 
	                            AND relname NOT LIKE'pg\_%' 
	                            AND relname NOT LIKE'sql\_%' 
                            ORDER BY
	                            relname";
                // Any database type other than Oracle and MySQL is answered with this PostgreSQL
                // query; relkind 'r' keeps ordinary tables only, and pg_class is not filtered by
                // schema.
                return DbHelperPostgreSQL.Query(sql).Tables[0];
            }
        }
        #endregion

        #region 获取列类型数据长度
        /// <summary>
        /// Returns a display length for a column. Only the exact type name NUMBER gets special
        /// handling: when precision and scale are both known, scale 0 returns the precision
        /// (NUMBER(10,0) gives 10); when either is missing, Data_Length is used. Every other type
        /// returns Data_Precision, which may be null.
        /// </summary>
        public static long? GetNumberTypeLength(ColModel col)
        {
            if (col.Data_Type == "NUMBER")
            {
                if (col.Data_Precision != null && col.Data_Scale != null)
                {
                    if (col.Data_Scale == 0)
                    {
                        return col.Data_Precision;
                    }
                    else
                    {
                        //比如number(5,2) 长度应该是 5+2+1（1是小数点所占长度）=8
                        return col.Data_Precision + col.Data_Scale + 1;
                    }
                }
                else
                {
                    return col.Data_Length.Value;
                }
            }
            else
            {
                return col.Data_Precision;
            }
        }
        #endregion
    }
}
