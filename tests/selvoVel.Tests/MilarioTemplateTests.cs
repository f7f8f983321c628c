/*
 * Checks that MilarioTemplate renders a template from a TableModel. Placeholders are filled from
 * the table, the key column and global config. Each for-block repeats once per column of the list
 * it names. The where placeholder becomes a MyBatis where block built from the query columns, in
 * the date syntax of the configured database.
 */
using selvoVel.Common;
using selvoVel.MilarioTemplating;
using selvoVel.Model;
using System.Collections.Generic;
using Xunit;

namespace selvoVel.Tests
{
    public class MilarioTemplateTests
    {
        /// <summary>
        /// Every column gets String as its Java type, so only the names vary in the field lines.
        /// </summary>
        private static ColModel Col(string name, string camel, string dataType, string isPK)
        {
            return new ColModel { Column_Name = name, Column_Name_Camel = camel, Data_Type = dataType, IsPK = isPK, Column_Name_Java_Type = "String" };
        }

        /// <summary>
        /// The first column becomes the key. The exclusion list holds only the other columns, and
        /// the set clause loops over that list.
        /// </summary>
        private static TableModel Table(ColModel id, params ColModel[] others)
        {
            List<ColModel> cols = new List<ColModel> { id };
            cols.AddRange(others);
            return new TableModel
            {
                Table_Name = "tb_test",
                Table_Name_Pascal = "TbTest",
                Table_Name_Pascal_FirstLetterToLower = "tbTest",
                Table_Comments = "测试表",
                PackageName = "com.a.demo",
                Author = "milario",
                Date = "2021-02-05",
                ltCols = cols,
                ltColsExclusionPKCol = new List<ColModel>(others),
                PKCol = id
            };
        }

        [Fact]
        public void ExpandsColumnBlocksAndFillsTablePlaceholders()
        {
            // GroupId is read from global config rather than from the table, so it has to be set
            // here for ${GroupId} to fill.
            GlobalConfig.Item.GroupId = "com.a";
            TableModel table = Table(Col("id", "id", "int", "1"), Col("user_name", "userName", "varchar", "0"), Col("age", "age", "int", "0"));
            // Inside a for-block, ${Col.…} takes each column in turn. ${PKCol.…} reads the key
            // column outside any loop.
            string template = "package ${PackageName}; ${GroupId} ${Author} ${Date}\n"
                + "class ${Table_Name_Pascal} /* ${Table_Comments} */ {\n"
                + "select <for-ltCols>${Col.Column_Name},</for-ltCols> from ${Table_Name}\n"
                + "set <for-ltColsExclusionPKCol>${Col.Column_Name} = #{${Col.Column_Name_Camel}},</for-ltColsExclusionPKCol> where ${PKCol.Column_Name} = #{${PKCol.Column_Name_Camel}}\n"
                + "<for-ltCols>${Col.Column_Name_Java_Type} ${Col.Column_Name_Camel},\n</for-ltCols>"
                + "${Table_Name_Pascal_FirstLetterToLower}";
            string output = new MilarioTemplate(table, template).Render();
            // A block's final comma is dropped when it is the block's last character. So the
            // select gives "id,user_name,age from" with no comma before from. In the field block
            // the comma is followed by a newline, so "String age," keeps it.
            Assert.Equal("package com.a.demo; com.a milario 2021-02-05\n"
                + "class TbTest /* 测试表 */ {\n"
                + "select id,user_name,age from tb_test\n"
                + "set user_name = #{userName},age = #{age} where id = #{id}\n"
                + "String id,\nString userName,\nString age,\n"
                + "tbTest", output);
        }

        [Fact]
        public void WhereBlockFollowsTheQueryColumnsAndTheDatabase()
        {
            // QCondition puts a column into the where block. A datetime column becomes a range on
            // sdate_ and edate_ plus its camel name, and other columns become an equality test
            // guarded by a null-or-empty check.
            ColModel created = Col("create_time", "createTime", "datetime", "0");
            created.QCondition = true;
            ColModel name = Col("name", "name", "varchar", "0");
            name.QCondition = true;
            // The date expressions depend on Config.DB. MySQL uses concat with a time of day, and
            // Oracle uses to_date with a format. In both, < and > are written as XML entities.
            GlobalConfig.Config.DB = EnumDB.MySQL;
            string output = new MilarioTemplate(Table(Col("id", "id", "int", "1"), created, name), "${where}").Render();
            Assert.Contains("<if test=\"edate_createTime != null and edate_createTime !=''\">AND create_time &lt;= concat(#{edate_createTime},' 23:59:59')</if>", output);
            Assert.Contains("AND create_time &gt;= concat(#{sdate_createTime},' 00:00:00')", output);
            Assert.Contains("<if test=\"name != null and name !=''\">AND name = #{name}</if>", output);
            Assert.StartsWith("<where>", output);

            ColModel oracleDate = Col("CREATE_TIME", "createTime", "DATE", "0");
            oracleDate.QCondition = true;
            GlobalConfig.Config.DB = EnumDB.Oracle;
            output = new MilarioTemplate(Table(Col("ID", "id", "NUMBER", "1"), oracleDate), "${where}").Render();
            Assert.Contains("AND CREATE_TIME &lt;= to_date(#{edate_createTime}||' 23:59:59','yyyy-mm-dd hh24:mi:ss')", output);
            Assert.Contains("AND CREATE_TIME &gt;= to_date(#{sdate_createTime}||' 00:00:00','yyyy-mm-dd hh24:mi:ss')", output);

            // Without a query column ${where} stays as it is.
            Assert.Equal("${where}", new MilarioTemplate(Table(Col("id", "id", "int", "1")), "${where}").Render());
        }
    }
}
