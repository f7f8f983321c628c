/*
 * Exercises the custom-template path. ConfigItem.ReplaceParameter fills project and connection
 * values, and ReplaceParameter_Table fills table names. frmNewProject.GetFile mirrors a template
 * folder into an output folder once per table. A Create click made while generation runs is
 * ignored. The form's private fields are set by reflection through Set, so the tests can pick
 * folders and counts directly.
 */
using selvoVel.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace selvoVel.Tests
{
    public class CustomTemplateTests
    {
        private static void SetProject()
        {
            // These four values are where the expected strings in every test below come from.
            GlobalConfig.Item.GroupId = "com.a";
            GlobalConfig.Item.ArtifactId = "Demo";
            GlobalConfig.Item.PackageName = "com.a.demo";
            GlobalConfig.Item.Author = "milario";
        }

        [Fact]
        public void ReplaceParameterFillsProjectAndTableValues()
        {
            Db.Use(EnumDB.PostgreSQL);
            SetProject();
            // ${Table_Name} is left as written, because table placeholders are filled only by
            // ReplaceParameter_Table. The port 5432 comes from Db.Use for PostgreSQL.
            Assert.Equal("com.a Demo com.a.demo milario 127.0.0.1:5432 selvovel/selvovel@selvovel ${Table_Name}",
                ConfigItem.ReplaceParameter("${GroupId} ${ArtifactId} ${PackageName} ${Author} ${IP}:${Port} ${UserName}/${Password}@${DataBase} ${Table_Name}"));

            GlobalConfig.Item.Table_Name = "tb_test";
            GlobalConfig.Item.Table_Name_Pascal = "TbTest";
            GlobalConfig.Item.Table_Name_Pascal_FirstLetterToLower = "tbTest";
            // ReplaceParameter_Table fills the project placeholder ${ArtifactId} as well as the
            // table ones.
            Assert.Equal("tbTest_TbTest_tb_test_Demo.java", ConfigItem.ReplaceParameter_Table("${Table_Name_Pascal_FirstLetterToLower}_${Table_Name_Pascal}_${Table_Name}_${ArtifactId}.java"));
        }

        [Fact]
        public void OutputMirrorsTheTemplateTreeWithNamesFilledPerTable()
        {
            // The MySQL schema gives tb_test with key id and tb_nokey with no key.
            Db.UseWithSchema(EnumDB.MySQL);
            SetProject();
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string tpl = Path.Combine(root, "tpl");
            string output = Path.Combine(root, "out");
            Directory.CreateDirectory(Path.Combine(tpl, "src", "dao"));
            Directory.CreateDirectory(Path.Combine(tpl, "empty"));
            // The file name and its content both hold placeholders. ${PKCol.Column_Name} resolves
            // to id for tb_test.
            File.WriteAllText(Path.Combine(tpl, "src", "dao", "${Table_Name_Pascal}Dao.java"), "class ${Table_Name_Pascal}Dao { ${PKCol.Column_Name} }");
            // A placeholder in a file name outside the per-table folder is filled from project
            // values, so this file becomes Demo.txt.
            File.WriteAllText(Path.Combine(tpl, "${ArtifactId}.txt"), "${PackageName}");
            File.WriteAllText(Path.Combine(tpl, "plain.txt"), "${GroupId}");

            frmNewProject frm = new frmNewProject();
            Set(frm, "basepath", output);
            Set(frm, "StartupPath", new DirectoryInfo(tpl + Path.DirectorySeparatorChar).FullName);
            Set(frm, "total", 6);
            // The template root is passed with a trailing separator, matching the StartupPath set
            // above.
            frm.GetFile(new DirectoryInfo(tpl).FullName + Path.DirectorySeparatorChar);

            Assert.Equal("class TbTestDao { id }", File.ReadAllText(Path.Combine(output, "src", "dao", "TbTestDao.java")));
            // tb_nokey has no key, so no Dao file is written for it.
            Assert.False(File.Exists(Path.Combine(output, "src", "dao", "TbNokeyDao.java")));
            Assert.Equal("com.a.demo", File.ReadAllText(Path.Combine(output, "Demo.txt")));
            Assert.Equal("com.a", File.ReadAllText(Path.Combine(output, "plain.txt")));
            // Empty template folders are still created in the output, so the output holds exactly
            // src and empty at the top level.
            Assert.True(Directory.Exists(Path.Combine(output, "empty")));
            Assert.Equal(2, Directory.GetDirectories(output).Length);
        }

        [Fact]
        public void CreateIsIgnoredWhileGenerating()
        {
            Db.UseWithSchema(EnumDB.MySQL);
            SetProject();
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string tpl = new DirectoryInfo(Path.Combine(root, "tpl")).FullName + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(tpl);
            File.WriteAllText(Path.Combine(tpl, "plain.txt"), "${GroupId}");

            using (NewProjectDriver driver = new NewProjectDriver())
            {
                ((CheckBox)driver.Form.Controls["chkCusTemplates"]).Checked = true;
                Set(driver.Form, "basepath", Path.Combine(root, "out"));
                Set(driver.Form, "StartupPath", tpl);
                Set(driver.Form, "fileCount", 1);
                driver.Worker.RunWorkerAsync();
                // Create is clicked while the worker is already running; a single success message
                // shows it did not start a second run.
                driver.ClickCreate();
                driver.WaitForWorker();
                Assert.Equal(new[] { "创建成功!" }, driver.Messages);
                Assert.Equal("com.a", File.ReadAllText(Path.Combine(root, "out", "plain.txt")));
            }
        }

        private static void Set(object target, string field, object value)
        {
            // GetField returns null for a field that does not exist, so renaming one of the form's
            // private fields makes this line throw.
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }
    }
}
