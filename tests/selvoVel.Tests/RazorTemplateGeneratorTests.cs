/*
 * Checks the Razor generator. Templates are registered for TableModel and compiled in one step,
 * which returns an empty string on success or error text. Then output is rendered for a model from
 * the default template or from a template chosen by name.
 */
using selvoVel.Model;
using selvoVel.RazorTemplating;
using System.Collections.Generic;
using Xunit;

namespace selvoVel.Tests
{
    public class RazorTemplateGeneratorTests
    {
        private static TableModel Table()
        {
            return new TableModel
            {
                Table_Name_Pascal = "TbTest",
                ltCols = new List<ColModel>
                {
                    new ColModel { Column_Name_Camel = "id", Column_Name_Java_Type = "Integer" },
                    new ColModel { Column_Name_Camel = "createTime", Column_Name_Java_Type = "Date" }
                }
            };
        }

        [Fact]
        public void RendersColumnsOfTheModel()
        {
            IRazorTemplateGenerator generator = new RazorTemplateGenerator();
            // The @: prefix writes the line as text inside the foreach, giving one field line per
            // column.
            generator.RegisterTemplate<TableModel>("class @Model.Table_Name_Pascal {\n@foreach (var col in Model.ltCols)\n{\n@:private @col.Column_Name_Java_Type @col.Column_Name_Camel;\n}\n}");
            Assert.Equal("", generator.CompileTemplates());
            string output = generator.GenerateOutput(Table());
            Assert.Contains("class TbTest {", output);
            Assert.Contains("private Integer id;", output);
            Assert.Contains("private Date createTime;", output);
        }

        [Fact]
        public void NamedTemplateStandsBesideTheDefault()
        {
            IRazorTemplateGenerator generator = new RazorTemplateGenerator();
            generator.RegisterTemplate<TableModel>("default @Model.Table_Name_Pascal");
            // A named registration stands beside the unnamed one. GenerateOutput without a name
            // still uses the default, and passing "count" selects this one.
            generator.RegisterTemplate<TableModel>("count", "@Model.ltCols.Count columns");
            Assert.Equal("", generator.CompileTemplates());
            Assert.Equal("default TbTest", generator.GenerateOutput(Table()));
            Assert.Equal("2 columns", generator.GenerateOutput(Table(), "count"));
        }

        [Fact]
        public void BrokenTemplateGivesErrors()
        {
            IRazorTemplateGenerator generator = new RazorTemplateGenerator();
            generator.RegisterTemplate<TableModel>("@Model.No_Such_Member");
            // A member TableModel lacks fails at compile time, and the error text names the
            // member.
            Assert.Contains("No_Such_Member", generator.CompileTemplates());
        }
    }
}
