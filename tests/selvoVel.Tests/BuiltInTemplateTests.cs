/*
 * Renders every file in the Template folder beside the test binaries against a real MySQL table,
 * the way the new-project form does, and checks that a failing background run is reported as one
 * failure message. The first test creates tpl_order_item, and Render reads its columns, fills the
 * shared GlobalConfig.Item and a TableModel, then renders each template into a name-to-text
 * dictionary. The table is dropped in a finally block even when an assertion fails. GlobalConfig
 * is static and shared by every test, which is why the assembly turns off parallel runs.
 */
using selvoVel.Common;
using selvoVel.MilarioTemplating;
using selvoVel.Model;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace selvoVel.Tests
{
    /// <summary>
    /// 内置模板（Template目录）按frmNewProject的方式渲染
    /// </summary>
    public class BuiltInTemplateTests
    {
        [Fact]
        public void RendersBuiltInTemplatesForMySqlTable()
        {
            // Reloads settings and selects MySQL; without it the query would go to whichever
            // database an earlier test left in GlobalConfig.
            Db.Use(EnumDB.MySQL);
            // The table has an auto-increment key, a commented NOT NULL varchar, and two nullable
            // columns. This lets the templates meet a key, a required column and optional ones.
            // The DROP first lets the test run again after an aborted run left the table behind.
            DbHelperMySql.Query("DROP TABLE IF EXISTS tpl_order_item; CREATE TABLE tpl_order_item ("
                + "item_id int NOT NULL AUTO_INCREMENT COMMENT '明细ID', item_name varchar(50) NOT NULL COMMENT '名称',"
                + " price decimal(10,2) NULL, created datetime NULL, PRIMARY KEY (item_id)) COMMENT='订单明细'");
            try
            {
                Dictionary<string, string> output = Render("tpl_order_item", "订单明细");
                foreach (KeyValuePair<string, string> file in output)
                {
                    // Any "${" or "<for-" left in a file means a placeholder or loop block was not
                    // filled, and the file name is put in the failure message.
                    Assert.True(!file.Value.Contains("${"), file.Key + " 中仍有占位符");
                    Assert.True(!file.Value.Contains("<for-"), file.Key + " 中仍有循环块");
                }

                // The package comes from PackageName set in Render, and the class name
                // TplOrderItem is the Pascal form of tpl_order_item.
                Assert.Contains("package com.demo.app.pojo;", output["XXPojo.txt"]);
                Assert.Contains("public class TplOrderItem {", output["XXPojo.txt"]);
                Assert.Contains("private String itemName;", output["XXPojo.txt"]);
                // The itemName entry ends with a comma while the last column, created, closes the
                // string with "}". So the loop must treat the final column differently from the
                // rest.
                Assert.Contains("\"itemName=\" + itemName,", output["XXPojo.txt"]);
                Assert.Contains("\"created=\" + created) + \"}\";", output["XXPojo.txt"]);

                Assert.Contains("public interface TplOrderItemMapper {", output["XXMapper.txt"]);
                Assert.Contains("TplOrderItem selectByPrimaryKey(Integer itemId);", output["XXMapper.txt"]);
                // The mapper namespace joins PackageName, "mapper" and the Pascal table name with
                // dots.
                Assert.Contains("<mapper namespace=\"com.demo.app.mapper.TplOrderItemMapper\">", output["XXMapper.XML.txt"]);
                Assert.Contains("type=\"com.demo.app.pojo.TplOrderItem\"", output["XXMapper.XML.txt"]);
                // The insert lists all four columns in table order, key included, because Render
                // reads columns unsorted.
                Assert.Contains("insert into tpl_order_item (item_id, item_name, price, created)", output["XXMapper.XML.txt"]);
                // The jdbcType value is left open here; only the key column and its camel-case
                // property are pinned.
                Assert.Contains("where item_id = #{itemId,jdbcType=", output["XXMapper.XML.txt"]);

                Assert.Contains("public interface ITplOrderItemService {", output["IXXService.txt"]);
                Assert.Contains("public class TplOrderItemServiceImpl implements ITplOrderItemService {", output["XXServiceImpl.txt"]);
                // Request classes live under viewpojo, and the mapping path is
                // Table_Name_Pascal_FirstLetterToLower.
                Assert.Contains("import com.demo.app.viewpojo.ReqTplOrderItem;", output["XXController.txt"]);
                Assert.Contains("@RequestMapping(\"/tplOrderItem\")", output["XXController.txt"]);
                Assert.Contains("req.getItemName()", output["XXController.txt"]);

                // ArtifactId is "DemoApp", the Pascal form of demo_app, and the application class
                // name starts with it.
                Assert.Contains("public class DemoAppApplication {", output["Application.txt"]);
                Assert.Contains("<groupId>com.demo</groupId>", output["pom_mysql.txt"]);
                Assert.Contains("<artifactId>mysql-connector-j</artifactId>", output["pom_mysql.txt"]);
                // The expected URL is built from the loaded config, so it follows whatever server
                // settings are in use.
                Assert.Contains("jdbc:mysql://" + GlobalConfig.Config.IP + ":" + GlobalConfig.Config.Port + "/" + GlobalConfig.Config.Instance, output["properties_mysql.txt"]);
                Assert.Contains("package com.demo.app.comm;", output["ResponseUtil.txt"]);
            }
            finally
            {
                // Dropping here keeps tpl_order_item from leaking into later tests that list
                // tables.
                DbHelperMySql.Query("DROP TABLE IF EXISTS tpl_order_item");
            }
        }

        [Fact]
        public void WorkerErrorIsShownAsFailure()
        {
            Db.Use(EnumDB.MySQL);
            using (NewProjectDriver driver = new NewProjectDriver())
            {
                // tb_missing is not one of the tables the schemas in Db create, so the worker's
                // column lookup meets a table the database lacks.
                driver.Form.ltTable = new List<TableModel> { new TableModel { Table_Name = "tb_missing" } };
                driver.Worker.RunWorkerAsync();
                // The worker runs asynchronously, so messages are read only after it has finished.
                driver.WaitForWorker();
                // Exactly one message means the failure is reported once and is not followed by a
                // success message.
                Assert.Single(driver.Messages);
                Assert.StartsWith("创建失败：", driver.Messages[0]);
                Assert.Contains("tb_missing", driver.Messages[0]);
            }
        }

        /// <summary>
        /// 与frmNewProject相同：设置GlobalConfig.Item与TableModel，逐表文件用Render，其余文件用HandleTableInfo
        /// </summary>
        private static Dictionary<string, string> Render(string tableName, string tableComments)
        {
            // Passing false keeps columns in table order; the DBInfoHelper tests show that true
            // sorts them by name.
            List<ColModel> cols = DBInfoHelper.GetColInfoByTable(tableName, false);
            GlobalConfig.Item.Author = "milario";
            GlobalConfig.Item.PackageName = "com.demo.app";
            GlobalConfig.Item.GroupId = "com.demo";
            GlobalConfig.Item.ArtifactId = CodeHelper.ConvertToPascal("demo_app", "_");
            GlobalConfig.Item.Table_Name = tableName;
            GlobalConfig.Item.Table_Name_Pascal = CodeHelper.ConvertToPascal(tableName, "_");
            GlobalConfig.Item.Table_Comments = tableComments;
            GlobalConfig.Item.Table_Name_Pascal_FirstLetterToLower = CodeHelper.FirstLetterToLower(GlobalConfig.Item.Table_Name_Pascal);
            GlobalConfig.Item.PrivateFields = CodeHelper.GetPrivateFields(cols);
            GlobalConfig.Item.PublicAttributes = CodeHelper.GetPublicAttributes(cols);
            // "1" builds checks that include the key column and "0" builds checks without it,
            // matching the update and insert cases.
            GlobalConfig.Item.BaseValidate = CodeHelper.GetBaseValidate(cols, "1");
            GlobalConfig.Item.BaseValidateNotContainPKColumn = CodeHelper.GetBaseValidate(cols, "0");
            GlobalConfig.Item.BaseResultMap = CodeHelper.GetBaseResultMap(cols);
            GlobalConfig.Item.Base_Column_List = CodeHelper.GetBase_Column_List(cols);
            GlobalConfig.Item.insert = CodeHelper.GetInsert(cols);
            GlobalConfig.Item.insertSelective = CodeHelper.GetInsertSelective(cols);
            GlobalConfig.Item.updateByPrimaryKey = CodeHelper.GetUpdateByPrimaryKey(cols);
            GlobalConfig.Item.updateByPrimaryKeySelective = CodeHelper.GetUpdateByPrimaryKeySelective(cols);

            TableModel model = new TableModel();
            model.Author = GlobalConfig.Item.Author;
            model.PackageName = GlobalConfig.Item.PackageName;
            model.Table_Name = tableName;
            model.Table_Name_Pascal = GlobalConfig.Item.Table_Name_Pascal;
            model.Table_Name_Camel = CodeHelper.ConvertToCamel(tableName, "_");
            model.Table_Name_Lower = tableName.ToLower();
            model.Table_Name_Upper = tableName.ToUpper();
            model.Table_Comments = tableComments;
            model.Table_Name_Pascal_FirstLetterToLower = GlobalConfig.Item.Table_Name_Pascal_FirstLetterToLower;
            model.ltCols = cols;
            // List.Find gives null when no column has IsPK "1", so a table without a key leaves
            // PKCol null.
            model.PKCol = cols.Find(o => o.IsPK == "1");
            model.ltColsExclusionPKCol = cols.FindAll(o => o.IsPK != "1");

            // These six are rendered per table with Render(); every other template goes through
            // HandleTableInfo with its own text again, giving project-wide files.
            string[] perTable = { "XXPojo.txt", "XXMapper.txt", "XXMapper.XML.txt", "IXXService.txt", "XXServiceImpl.txt", "XXController.txt" };
            Dictionary<string, string> output = new Dictionary<string, string>();
            // Templates are read from the output directory, so the Template folder must be copied
            // next to the test binaries.
            foreach (string path in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template")))
            {
                string name = Path.GetFileName(path);
                MilarioTemplate template = new MilarioTemplate(model, File.ReadAllText(path));
                output[name] = Array.IndexOf(perTable, name) >= 0 ? template.Render() : template.HandleTableInfo(File.ReadAllText(path));
            }
            // Adding or removing a file in the Template folder changes this count and fails the
            // test.
            Assert.Equal(23, output.Count);
            return output;
        }
    }
}
