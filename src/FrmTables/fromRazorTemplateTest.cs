/*
 * Lets the user edit a Razor template and see it rendered against a fixed three-column sample
 * table. Each click builds a new generator, registers the text as the default template for
 * TableModel, compiles it and shows either the compile errors or the generated text in the output
 * box.
 */
using selvoVel.Model;
using selvoVel.RazorTemplating;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace selvoVel.FrmTables
{
    /// <summary>
    /// Razor模板测试：编辑模板，按示例表生成
    /// </summary>
    public partial class fromRazorTemplateTest : Form
    {
        public fromRazorTemplateTest()
        {
            InitializeComponent();
        }

        private void btnRender_Click(object sender, EventArgs e)
        {
            // A fresh generator per click means no compiled template from an earlier click is
            // reused.
            IRazorTemplateGenerator generator = new RazorTemplateGenerator();
            generator.RegisterTemplate<TableModel>(txtTemplate.Text);
            string errors = generator.CompileTemplates();
            // An empty string means success; otherwise the errors are shown and rendering is
            // skipped, since the template has no compiled type.
            if (!string.IsNullOrEmpty(errors))
            {
                txtOutput.Text = errors;
                return;
            }
            txtOutput.Text = generator.GenerateOutput(GetSampleTable());
        }

        /// <summary>
        /// 示例表 tb_test
        /// </summary>
        private static TableModel GetSampleTable()
        {
            // Sample columns set only names, comment, Java type and key flag; JDBC type and
            // Nullable stay null, so template expressions using them write nothing.
            ColModel id = new ColModel { Column_Name = "id", Column_Comments = "主键", Column_Name_Camel = "id", Column_Name_Pascal = "Id", Column_Name_Java_Type = "Integer", IsPK = "1" };
            ColModel name = new ColModel { Column_Name = "name", Column_Comments = "名字", Column_Name_Camel = "name", Column_Name_Pascal = "Name", Column_Name_Java_Type = "String", IsPK = "0" };
            ColModel createTime = new ColModel { Column_Name = "create_time", Column_Comments = "写入时间", Column_Name_Camel = "createTime", Column_Name_Pascal = "CreateTime", Column_Name_Java_Type = "Date", IsPK = "0" };
            // The key-free list and PKCol reuse the same ColModel instances as ltCols, with id as
            // the key column.
            return new TableModel
            {
                Table_Name = "tb_test",
                Table_Name_Pascal = "TbTest",
                Table_Comments = "测试表",
                PackageName = "com.milario.milarioDemo",
                Author = "milario",
                ltCols = new List<ColModel> { id, name, createTime },
                ltColsExclusionPKCol = new List<ColModel> { name, createTime },
                PKCol = id
            };
        }
    }
}
