/*
 * Reads table and column metadata from MySQL and PostgreSQL after rebuilding the test schema.
 * Checks column order, key flags, nullability, type maps, comments, defaults, lengths and the
 * derived name forms. On PostgreSQL it also checks a table with a two-column key. Passing true
 * sorts the columns by name, which both column tests check at their end.
 */
using selvoVel.Common;
using selvoVel.Model;
using System.Collections.Generic;
using Xunit;

namespace selvoVel.Tests
{
    public class DBInfoHelperTests
    {
        [Theory]
        [InlineData(EnumDB.MySQL)]
        [InlineData(EnumDB.PostgreSQL)]
        public void ReadsTables(EnumDB db)
        {
            Db.UseWithSchema(db);
            List<TableModel> tables = DBInfoHelper.GetTableInfo();
            // If tb_test is missing, Find returns null and the next line throws instead of failing
            // an assertion.
            TableModel test = tables.Find(o => o.Table_Name == "tb_test");
            Assert.Equal("测试表", test.Table_Comments);
            Assert.Contains(tables, o => o.Table_Name == "tb_nokey");
        }

        [Fact]
        public void ReadsMySqlColumns()
        {
            Db.UseWithSchema(EnumDB.MySQL);
            List<ColModel> cols = DBInfoHelper.GetColInfoByTable("tb_test", false);
            // With false, columns come back in table order; with true, as checked at the end, they
            // are sorted alphabetically.
            Assert.Equal(new[] { "id", "name", "value", "create_time" }, cols.ConvertAll(o => o.Column_Name));
            Assert.Equal(new[] { "1", "0", "0", "0" }, cols.ConvertAll(o => o.IsPK));
            Assert.Equal(new[] { "N", "N", "Y", "Y" }, cols.ConvertAll(o => o.Nullable));
            Assert.Equal(new[] { "Int32", "String", "Decimal", "DateTime" }, cols.ConvertAll(o => o.Column_Name_CSharp_Type));
            Assert.Equal(new[] { "Integer", "String", "BigDecimal", "Date" }, cols.ConvertAll(o => o.Column_Name_Java_Type));
            // On MySQL every column gets the JDBC type "OTHER", unlike PostgreSQL's per-column
            // names below.
            Assert.All(cols, o => Assert.Equal("OTHER", o.Column_Name_Jdbc_Type));
            ColModel name = cols[1];
            // The comment was written with double quotes inside the name and is expected back with
            // single quotes.
            Assert.Equal("名字 '别名'", name.Column_Comments);
            Assert.Contains("name_test", name.Data_Default);
            Assert.Contains("current_timestamp", cols[3].Data_Default.ToLower());
            // Data_Length is 10 for VARCHAR(10), and Data_Length_Ex is 10 for the precision of
            // DECIMAL(10,2).
            Assert.Equal(10, name.Data_Length);
            Assert.Equal("auto_increment", cols[0].Extra);
            Assert.Equal(10, cols[2].Data_Length_Ex);
            Assert.Equal("createTime", cols[3].Column_Name_Camel);
            Assert.Equal("CreateTime", cols[3].Column_Name_Pascal);
            Assert.Equal("CREATE_TIME", cols[3].Column_Name_Upper);
            Assert.Equal(new[] { "create_time", "id", "name", "value" }, DBInfoHelper.GetColInfoByTable("tb_test", true).ConvertAll(o => o.Column_Name));
        }

        [Fact]
        public void ReadsPostgreSqlColumns()
        {
            Db.UseWithSchema(EnumDB.PostgreSQL);
            List<ColModel> cols = DBInfoHelper.GetColInfoByTable("tb_test", false);
            Assert.Equal(new[] { "id", "name", "value", "create_time" }, cols.ConvertAll(o => o.Column_Name));
            Assert.Equal(new[] { "1", "0", "0", "0" }, cols.ConvertAll(o => o.IsPK));
            Assert.Equal("tb_test_pkey", cols[0].Constraint_Name);
            Assert.Equal(new[] { "N", "N", "Y", "Y" }, cols.ConvertAll(o => o.Nullable));
            Assert.Equal(new[] { "int4", "varchar", "numeric", "timestamp" }, cols.ConvertAll(o => o.Data_Type));
            Assert.Equal(new[] { "Int32", "String", "Decimal", "DateTime" }, cols.ConvertAll(o => o.Column_Name_CSharp_Type));
            Assert.Equal(new[] { "Integer", "String", "BigDecimal", "Timestamp" }, cols.ConvertAll(o => o.Column_Name_Java_Type));
            Assert.Equal(new[] { "INTEGER", "VARCHAR", "NUMERIC", "TIMESTAMP" }, cols.ConvertAll(o => o.Column_Name_Jdbc_Type));
            Assert.Equal(new[] { "主键", "名字 '别名'", "值", "写入时间" }, cols.ConvertAll(o => o.Column_Comments));
            // SERIAL shows up as a nextval( default, and a column with no default gives "" rather
            // than null.
            Assert.StartsWith("nextval(", cols[0].Data_Default);
            Assert.Equal("", cols[2].Data_Default);
            Assert.Equal(10, cols[1].Data_Length);
            Assert.Equal(2, cols[2].Data_Scale);

            DbHelperPostgreSQL.Query("DROP TABLE IF EXISTS tb_pair; CREATE TABLE tb_pair (a INT, b INT, note TEXT, PRIMARY KEY (a, b))");
            // Both members of the composite key get IsPK "1" and the extra column gets "0".
            Assert.Equal(new[] { "1", "1", "0" }, DBInfoHelper.GetColInfoByTable("tb_pair", false).ConvertAll(o => o.IsPK));
            Assert.Equal(new[] { "create_time", "id", "name", "value" }, DBInfoHelper.GetColInfoByTable("tb_test", true).ConvertAll(o => o.Column_Name));
        }
    }
}
