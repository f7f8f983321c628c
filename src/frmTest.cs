/*
 * A WinForms test form with four buttons, each running a separate experiment in generating code
 * from a table description. On load it turns on C# highlighting in two editors and fills jsonStr
 * with a sample table description. The editors are an AvalonEdit editor hosted through an
 * ElementHost and an ICSharpCode.TextEditor control. button2 and button3 run regular expressions
 * over fixed strings and print match, group and capture details to the console, and button1 opens
 * another form. button4 deserializes a second JSON sample into a TableModel, renders a Java class
 * template from it and shows the text in rtxtInfo. The only state the handlers share is jsonStr,
 * which frmTest_Load writes and button2_Click reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Razor;

using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Web.Razor.Parser.SyntaxTree;
using System.Windows.Documents;


using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Media;

using selvoVel.Model;
using ICSharpCode.AvalonEdit.Highlighting;
using System.Text;

using selvoVel.FrmTables;


using System.Text.RegularExpressions;
using selvoVel.MilarioTemplating;

namespace selvoVel{
    public class frmTest : Form{
        private Button button1;
        /// <summary>
        /// Bridges WinForms and WPF: InitializeComponent sets edit as this host's Child, so the WPF
        /// editor appears inside the form at the host's bounds.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost host;
        /// <summary>
        /// The WPF AvalonEdit editor shown through host; it only becomes visible because host.Child
        /// points at it, and frmTest_Load configures its highlighting and indentation.
        /// </summary>
        private ICSharpCode.AvalonEdit.TextEditor edit;
        /// <summary>
        /// The WinForms editor that button4_Click writes rendered template output into;
        /// frmTest_Load gives it a C# highlighting strategy.
        /// </summary>
        private ICSharpCode.TextEditor.TextEditorControl rtxtInfo;
        private Button button2;
        private Button button3;
        private Button button4;

        /// <summary>
        /// Starts empty and is filled by frmTest_Load, so button2_Click sees the sample JSON only
        /// because Load always runs before the user can click a button.
        /// </summary>
        private String jsonStr = "";

        /// <summary>
        /// Designer container for components; nothing in the shown InitializeComponent assigns it,
        /// so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public frmTest(){
            // Must run first: every control field is null until InitializeComponent creates it,
            // and the Load handler it wires up dereferences edit and rtxtInfo.
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e){
            // A new instance is created on every click, and Show is non-modal, so repeated clicks
            // open several independent windows while this form stays usable.
            fromRazorTemplateTest frmRt = new fromRazorTemplateTest();
            frmRt.Show();

        }

        private void frmTest_Load(object sender, EventArgs e){
            // HighlightingManager.Instance.GetDefinition looks up the built-in definition
            // registered under the name "C#" and assigns it to the AvalonEdit editor.
            edit.SyntaxHighlighting = ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance.GetDefinition("C#");
            // The indentation strategy is built from edit.Options so it uses the same indentation
            // settings as the editor it serves.
            edit.TextArea.IndentationStrategy = new ICSharpCode.AvalonEdit.Indentation.CSharp.CSharpIndentationStrategy(edit.Options);
            // The ICSharpCode.TextEditor control keeps its own highlighting through its Document,
            // separate from AvalonEdit, so it needs its own "C#" strategy from the factory.
            rtxtInfo.Document.HighlightingStrategy = ICSharpCode.TextEditor.Document.HighlightingStrategyFactory.CreateHighlightingStrategy("C#");

            // Sample table description: five columns in ltCols, the same columns minus id in
            // ltColsExclusionPKCol, and the id column again in PKCol. Table and column
            // descriptions here use the key Comments, unlike the JSON in button4_Click, which uses
            // Table_Comments and Column_Comments.
            jsonStr = @"{
    ""Table_Name"": ""tb_test"",
    ""Table_Name_Lower"": ""tb_test"",
    ""Table_Name_Upper"": ""TB_TEST"",
    ""Table_Name_Camel"": ""tbTest"",
    ""Table_Name_Pascal"": ""TbTest"",
    ""Table_Name_Pascal_FirstLetterToLower"": ""tbTest"",
    ""Comments"": ""测试表"",
    ""ltCols"": [
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""id"",
            ""Comments"": ""主键"",
            ""Column_Name_Lower"": ""id"",
            ""Column_Name_Upper"": ""ID"",
            ""Column_Name_Camel"": ""id"",
            ""Column_Name_Pascal"": ""Id"",
            ""Column_Name_Java_Type"": ""Integer"",
            ""Column_Name_Jdbc_Type"": ""INTEGER"",
            ""Column_Name_CSharp_Type"": ""Int32"",
            ""Data_Type"": ""int"",
            ""Nullable"": ""N"",
            ""IsPK"": ""1"",
            ""Constraint_Name"": """",
            ""Data_Length"": null,
            ""Data_Default"": """",
            ""Char_Length"": null,
            ""Data_Precision"": 10,
            ""Data_Scale"": 0,
            ""Data_Length_Ex"": 10,
            ""Extra"": ""auto_increment"",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""name"",
            ""Comments"": ""名字"",
            ""Column_Name_Lower"": ""name"",
            ""Column_Name_Upper"": ""NAME"",
            ""Column_Name_Camel"": ""name"",
            ""Column_Name_Pascal"": ""Name"",
            ""Column_Name_Java_Type"": ""String"",
            ""Column_Name_Jdbc_Type"": ""VARCHAR"",
            ""Column_Name_CSharp_Type"": ""String"",
            ""Data_Type"": ""varchar"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": 10,
            ""Data_Default"": ""name_test"",
            ""Char_Length"": 10,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""code"",
            ""Comments"": ""代码"",
            ""Column_Name_Lower"": ""code"",
            ""Column_Name_Upper"": ""CODE"",
            ""Column_Name_Camel"": ""code"",
            ""Column_Name_Pascal"": ""Code"",
            ""Column_Name_Java_Type"": ""String"",
            ""Column_Name_Jdbc_Type"": ""VARCHAR"",
            ""Column_Name_CSharp_Type"": ""String"",
            ""Data_Type"": ""varchar"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": 10,
            ""Data_Default"": """",
            ""Char_Length"": 10,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""value"",
            ""Comments"": ""值"",
            ""Column_Name_Lower"": ""value"",
            ""Column_Name_Upper"": ""VALUE"",
            ""Column_Name_Camel"": ""value"",
            ""Column_Name_Pascal"": ""Value"",
            ""Column_Name_Java_Type"": ""Double"",
            ""Column_Name_Jdbc_Type"": ""DOUBLE"",
            ""Column_Name_CSharp_Type"": ""Double"",
            ""Data_Type"": ""double"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": null,
            ""Data_Default"": """",
            ""Char_Length"": null,
            ""Data_Precision"": 10,
            ""Data_Scale"": 2,
            ""Data_Length_Ex"": 10,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""create_time"",
            ""Comments"": ""写入时间"",
            ""Column_Name_Lower"": ""create_time"",
            ""Column_Name_Upper"": ""CREATE_TIME"",
            ""Column_Name_Camel"": ""createTime"",
            ""Column_Name_Pascal"": ""CreateTime"",
            ""Column_Name_Java_Type"": ""Date"",
            ""Column_Name_Jdbc_Type"": ""TIMESTAMP"",
            ""Column_Name_CSharp_Type"": ""DateTime"",
            ""Data_Type"": ""datetime"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": null,
            ""Data_Default"": ""CURRENT_TIMESTAMP"",
            ""Char_Length"": null,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": ""DEFAULT_GENERATED"",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        }
    ],
    ""ltColsExclusionPKCol"": [
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""name"",
            ""Comments"": ""名字"",
            ""Column_Name_Lower"": ""name"",
            ""Column_Name_Upper"": ""NAME"",
            ""Column_Name_Camel"": ""name"",
            ""Column_Name_Pascal"": ""Name"",
            ""Column_Name_Java_Type"": ""String"",
            ""Column_Name_Jdbc_Type"": ""VARCHAR"",
            ""Column_Name_CSharp_Type"": ""String"",
            ""Data_Type"": ""varchar"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": 10,
            ""Data_Default"": ""name_test"",
            ""Char_Length"": 10,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""code"",
            ""Comments"": ""代码"",
            ""Column_Name_Lower"": ""code"",
            ""Column_Name_Upper"": ""CODE"",
            ""Column_Name_Camel"": ""code"",
            ""Column_Name_Pascal"": ""Code"",
            ""Column_Name_Java_Type"": ""String"",
            ""Column_Name_Jdbc_Type"": ""VARCHAR"",
            ""Column_Name_CSharp_Type"": ""String"",
            ""Data_Type"": ""varchar"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": 10,
            ""Data_Default"": """",
            ""Char_Length"": 10,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""value"",
            ""Comments"": ""值"",
            ""Column_Name_Lower"": ""value"",
            ""Column_Name_Upper"": ""VALUE"",
            ""Column_Name_Camel"": ""value"",
            ""Column_Name_Pascal"": ""Value"",
            ""Column_Name_Java_Type"": ""Double"",
            ""Column_Name_Jdbc_Type"": ""DOUBLE"",
            ""Column_Name_CSharp_Type"": ""Double"",
            ""Data_Type"": ""double"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": null,
            ""Data_Default"": """",
            ""Char_Length"": null,
            ""Data_Precision"": 10,
            ""Data_Scale"": 2,
            ""Data_Length_Ex"": 10,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""create_time"",
            ""Comments"": ""写入时间"",
            ""Column_Name_Lower"": ""create_time"",
            ""Column_Name_Upper"": ""CREATE_TIME"",
            ""Column_Name_Camel"": ""createTime"",
            ""Column_Name_Pascal"": ""CreateTime"",
            ""Column_Name_Java_Type"": ""Date"",
            ""Column_Name_Jdbc_Type"": ""TIMESTAMP"",
            ""Column_Name_CSharp_Type"": ""DateTime"",
            ""Data_Type"": ""datetime"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": null,
            ""Data_Default"": ""CURRENT_TIMESTAMP"",
            ""Char_Length"": null,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": ""DEFAULT_GENERATED"",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        }
    ],
    ""PKCol"": {
        ""List"": true,
        ""Add"": true,
        ""Edit"": true,
        ""QCondition"": false,
        ""Column_Name"": ""id"",
        ""Comments"": ""主键"",
        ""Column_Name_Lower"": ""id"",
        ""Column_Name_Upper"": ""ID"",
        ""Column_Name_Camel"": ""id"",
        ""Column_Name_Pascal"": ""Id"",
        ""Column_Name_Java_Type"": ""Integer"",
        ""Column_Name_Jdbc_Type"": ""INTEGER"",
        ""Column_Name_CSharp_Type"": ""Int32"",
        ""Data_Type"": ""int"",
        ""Nullable"": ""N"",
        ""IsPK"": ""1"",
        ""Constraint_Name"": """",
        ""Data_Length"": null,
        ""Data_Default"": """",
        ""Char_Length"": null,
        ""Data_Precision"": 10,
        ""Data_Scale"": 0,
        ""Data_Length_Ex"": 10,
        ""Extra"": ""auto_increment"",
        ""CodeType"": null,
        ""CodeTypeComments"": null
    },
    ""PackageName"": ""com.example.demo_main"",
    ""Author"": ""milario"",
    ""Date"": ""2021-02-05"",
    ""DateTime"": ""2021-02-05 09:06:47""
}";
        }

        private void button2_Click(object sender, EventArgs e){
            
            // Newtonsoft maps the JSON keys onto TableModel members, and by default it ignores
            // keys that have no matching member instead of throwing.
            TableModel mdl= Newtonsoft.Json.JsonConvert.DeserializeObject<TableModel>(jsonStr);

            // A verbatim string, so each \n stays as a backslash followed by n rather than a
            // newline. The text holds three <for-ltCols> blocks; the first contains the literal
            // characters { ( inside its body, and the second fits on one line.
            string str = @"
               * ${Comments}\n
               * ${Author}\n
               * ${Date}\n


            <for-ltCols> { (
               ${Column_Name}
               ${Comments}
            </for-ltCols>

            <for-ltCols>${Column_Name}${Comments} </for-ltCols>

             <for-ltCols>
               ${Column_Name}
               ${Comments}
               ${Column_Name_Lower}
             </for-ltCols>

           ";

            // [\s\S] matches any character including newlines, which a plain dot would not without
            // RegexOptions.Singleline, so a block can span lines. The lazy *? stops at the first
            // closing tag, so the three blocks give three matches instead of one match running
            // from the first opening tag to the last closing tag. IgnoreCase also accepts tags
            // such as <FOR-LTCOLS>.
            Regex regex = new Regex("(<for-ltCols>([\\s\\S]*?)</for-ltCols>)", RegexOptions.IgnoreCase);

            foreach (Match m in regex.Matches(str)){
                // Groups[0] is the whole match, from the opening tag through the closing tag;
                // Index is its character offset in str and Length its character count.
                string pat1 = m.Groups[0].Value;
                Console.WriteLine(pat1+" "+m.Groups[0].Index+" "+m.Groups[0].Length);

                // The outer parentheses wrap the entire pattern, so Groups[1] always has the same
                // value, index and length as Groups[0].
                string pat11 = m.Groups[1].Value;
                Console.WriteLine(pat11 + " " + m.Groups[1].Index + " " + m.Groups[1].Length);


                // Groups[2] is the body between the tags. Its Index is always Groups[0].Index plus
                // 12, the length of <for-ltCols>, and its Length is Groups[0].Length minus 25 (12
                // for the opening tag plus 13 for </for-ltCols>). For the one-line block, the body
                // ${Column_Name}${Comments} plus a trailing space is 14 + 11 + 1 = 26 characters,
                // so the whole match is 12 + 26 + 13 = 51.
                string pat12 = m.Groups[2].Value;
                Console.WriteLine(pat12 + " " + m.Groups[2].Index + " " + m.Groups[2].Length);


                Console.WriteLine("------------------");
            }

        }
        private void button3_Click(object sender, EventArgs e) {
            // Two script blocks separated by plain text, so the lazy pattern below should produce
            // exactly two matches.
            string strSource = @"hello
                            <script>
                            alert('1');
                            </script>
                            regex
                            <script>
                            alert('2');
                            </script>
                            world";
            // The lazy [\s\S]*? ends each match at the nearest </script>. A greedy * would instead
            // return a single match from the first <script> through the last </script>, swallowing
            // the word regex between them.
            string strRegex = @"<script>[\s\S]*?</script>";
            Regex r = new Regex(strRegex, RegexOptions.IgnoreCase);
            // Matches evaluates lazily; the collection is filled as the foreach below walks it.
            MatchCollection mc = r.Matches(strSource);

            foreach(Match m in mc) {
                // Concatenating a Match uses its ToString, which returns the matched text, so this
                // prints one whole script block per iteration.
                Console.WriteLine("Match=[" + m + "]");

                // A Match's own Captures collection holds the single capture for group 0, so this
                // inner loop prints the same text once more.
                CaptureCollection cc = m.Captures;
                foreach(Capture c in cc) {
                    Console.WriteLine("\tCapture=[" + c + "]");
                }

                // The pattern has no parentheses, so Groups.Count is 1 and only Groups[0] (the
                // whole match) is printed, once per match.
                for (int j = 0; j < m.Groups.Count; j++) {
                    Group group = m.Groups[j];  //获取第j个分组
                    Console.WriteLine("\t\tGroups[{0}]=[{1}]", j, group);

                    // A group captures more than once only when it sits inside a repeated
                    // quantifier; group 0 here is never repeated, so Captures.Count is 1 on each
                    // pass.
                    for (int k = 0; k < group.Captures.Count; k++) {
                        Capture cmCaptures = group.Captures[k];
                        Console.WriteLine("\t\t\tCaptures[{0}]=[{1}]", k, cmCaptures);
                    }
                }
                
            }

        }

        private void button4_Click(object sender, EventArgs e) {
            // Template text for a Java class. Outside the blocks, placeholders such as
            // ${PackageName} and ${Table_Name_Pascal} name top-level keys of the model JSON below.
            // Inside each <for-ltCols> block they carry a Col. prefix followed by a column key.
            // Both blocks are tagged ltCols: the first holds a field declaration with its doc
            // comment, and the second holds a getter and setter pair.
            string strTemp = @"package ${PackageName}.pojo;

import org.springframework.format.annotation.DateTimeFormat;
import java.math.BigDecimal;
import java.sql.Time;
import java.sql.Timestamp;
import java.util.Date;

/**
 * ${Table_Comments}
 * ${Author}
 * ${Date}
 */
public class ${Table_Name_Pascal} {


<for-ltCols>
    /**
     * ${Col.Column_Comments}
     */
    private ${Col.Column_Name_Java_Type} ${Col.Column_Name_Camel};
</for-ltCols>
    
<for-ltCols>
    public ${Col.Column_Name_Java_Type} get${Col.Column_Name_Pascal}() {
        return ${Col.Column_Name_Camel};
    }
 
    public void set${Col.Column_Name_Pascal}(${Col.Column_Name_Java_Type} ${Col.Column_Name_Camel}) {
        this.${Col.Column_Name_Camel} = ${Col.Column_Name_Camel};
    }
</for-ltCols>
    
}";

            // Same five columns as jsonStr, but the table description is under Table_Comments and
            // the column descriptions under Column_Comments, which are the names the template
            // above asks for.
            string _mdlJson = @"{
    ""Table_Name"": ""tb_test"",
    ""Table_Name_Lower"": ""tb_test"",
    ""Table_Name_Upper"": ""TB_TEST"",
    ""Table_Name_Camel"": ""tbTest"",
    ""Table_Name_Pascal"": ""TbTest"",
    ""Table_Name_Pascal_FirstLetterToLower"": ""tbTest"",
    ""Table_Comments"": ""测试表"",
    ""ltCols"": [
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""id"",
            ""Column_Comments"": ""主键"",
            ""Column_Name_Lower"": ""id"",
            ""Column_Name_Upper"": ""ID"",
            ""Column_Name_Camel"": ""id"",
            ""Column_Name_Pascal"": ""Id"",
            ""Column_Name_Java_Type"": ""Integer"",
            ""Column_Name_Jdbc_Type"": ""INTEGER"",
            ""Column_Name_CSharp_Type"": ""Int32"",
            ""Data_Type"": ""int"",
            ""Nullable"": ""N"",
            ""IsPK"": ""1"",
            ""Constraint_Name"": """",
            ""Data_Length"": null,
            ""Data_Default"": """",
            ""Char_Length"": null,
            ""Data_Precision"": 10,
            ""Data_Scale"": 0,
            ""Data_Length_Ex"": 10,
            ""Extra"": ""auto_increment"",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""name"",
            ""Column_Comments"": ""名字"",
            ""Column_Name_Lower"": ""name"",
            ""Column_Name_Upper"": ""NAME"",
            ""Column_Name_Camel"": ""name"",
            ""Column_Name_Pascal"": ""Name"",
            ""Column_Name_Java_Type"": ""String"",
            ""Column_Name_Jdbc_Type"": ""VARCHAR"",
            ""Column_Name_CSharp_Type"": ""String"",
            ""Data_Type"": ""varchar"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": 10,
            ""Data_Default"": ""name_test"",
            ""Char_Length"": 10,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""code"",
            ""Column_Comments"": ""代码"",
            ""Column_Name_Lower"": ""code"",
            ""Column_Name_Upper"": ""CODE"",
            ""Column_Name_Camel"": ""code"",
            ""Column_Name_Pascal"": ""Code"",
            ""Column_Name_Java_Type"": ""String"",
            ""Column_Name_Jdbc_Type"": ""VARCHAR"",
            ""Column_Name_CSharp_Type"": ""String"",
            ""Data_Type"": ""varchar"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": 10,
            ""Data_Default"": """",
            ""Char_Length"": 10,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""value"",
            ""Column_Comments"": ""值"",
            ""Column_Name_Lower"": ""value"",
            ""Column_Name_Upper"": ""VALUE"",
            ""Column_Name_Camel"": ""value"",
            ""Column_Name_Pascal"": ""Value"",
            ""Column_Name_Java_Type"": ""Double"",
            ""Column_Name_Jdbc_Type"": ""DOUBLE"",
            ""Column_Name_CSharp_Type"": ""Double"",
            ""Data_Type"": ""double"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": null,
            ""Data_Default"": """",
            ""Char_Length"": null,
            ""Data_Precision"": 10,
            ""Data_Scale"": 2,
            ""Data_Length_Ex"": 10,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""create_time"",
            ""Column_Comments"": ""写入时间"",
            ""Column_Name_Lower"": ""create_time"",
            ""Column_Name_Upper"": ""CREATE_TIME"",
            ""Column_Name_Camel"": ""createTime"",
            ""Column_Name_Pascal"": ""CreateTime"",
            ""Column_Name_Java_Type"": ""Date"",
            ""Column_Name_Jdbc_Type"": ""TIMESTAMP"",
            ""Column_Name_CSharp_Type"": ""DateTime"",
            ""Data_Type"": ""datetime"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": null,
            ""Data_Default"": ""CURRENT_TIMESTAMP"",
            ""Char_Length"": null,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": ""DEFAULT_GENERATED"",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        }
    ],
    ""ltColsExclusionPKCol"": [
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""name"",
            ""Column_Comments"": ""名字"",
            ""Column_Name_Lower"": ""name"",
            ""Column_Name_Upper"": ""NAME"",
            ""Column_Name_Camel"": ""name"",
            ""Column_Name_Pascal"": ""Name"",
            ""Column_Name_Java_Type"": ""String"",
            ""Column_Name_Jdbc_Type"": ""VARCHAR"",
            ""Column_Name_CSharp_Type"": ""String"",
            ""Data_Type"": ""varchar"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": 10,
            ""Data_Default"": ""name_test"",
            ""Char_Length"": 10,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""code"",
            ""Column_Comments"": ""代码"",
            ""Column_Name_Lower"": ""code"",
            ""Column_Name_Upper"": ""CODE"",
            ""Column_Name_Camel"": ""code"",
            ""Column_Name_Pascal"": ""Code"",
            ""Column_Name_Java_Type"": ""String"",
            ""Column_Name_Jdbc_Type"": ""VARCHAR"",
            ""Column_Name_CSharp_Type"": ""String"",
            ""Data_Type"": ""varchar"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": 10,
            ""Data_Default"": """",
            ""Char_Length"": 10,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""value"",
            ""Column_Comments"": ""值"",
            ""Column_Name_Lower"": ""value"",
            ""Column_Name_Upper"": ""VALUE"",
            ""Column_Name_Camel"": ""value"",
            ""Column_Name_Pascal"": ""Value"",
            ""Column_Name_Java_Type"": ""Double"",
            ""Column_Name_Jdbc_Type"": ""DOUBLE"",
            ""Column_Name_CSharp_Type"": ""Double"",
            ""Data_Type"": ""double"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": null,
            ""Data_Default"": """",
            ""Char_Length"": null,
            ""Data_Precision"": 10,
            ""Data_Scale"": 2,
            ""Data_Length_Ex"": 10,
            ""Extra"": """",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        },
        {
            ""List"": true,
            ""Add"": true,
            ""Edit"": true,
            ""QCondition"": false,
            ""Column_Name"": ""create_time"",
            ""Column_Comments"": ""写入时间"",
            ""Column_Name_Lower"": ""create_time"",
            ""Column_Name_Upper"": ""CREATE_TIME"",
            ""Column_Name_Camel"": ""createTime"",
            ""Column_Name_Pascal"": ""CreateTime"",
            ""Column_Name_Java_Type"": ""Date"",
            ""Column_Name_Jdbc_Type"": ""TIMESTAMP"",
            ""Column_Name_CSharp_Type"": ""DateTime"",
            ""Data_Type"": ""datetime"",
            ""Nullable"": ""Y"",
            ""IsPK"": ""0"",
            ""Constraint_Name"": """",
            ""Data_Length"": null,
            ""Data_Default"": ""CURRENT_TIMESTAMP"",
            ""Char_Length"": null,
            ""Data_Precision"": null,
            ""Data_Scale"": null,
            ""Data_Length_Ex"": null,
            ""Extra"": ""DEFAULT_GENERATED"",
            ""CodeType"": null,
            ""CodeTypeComments"": null
        }
    ],
    ""PKCol"": {
        ""List"": true,
        ""Add"": true,
        ""Edit"": true,
        ""QCondition"": false,
        ""Column_Name"": ""id"",
        ""Column_Comments"": ""主键"",
        ""Column_Name_Lower"": ""id"",
        ""Column_Name_Upper"": ""ID"",
        ""Column_Name_Camel"": ""id"",
        ""Column_Name_Pascal"": ""Id"",
        ""Column_Name_Java_Type"": ""Integer"",
        ""Column_Name_Jdbc_Type"": ""INTEGER"",
        ""Column_Name_CSharp_Type"": ""Int32"",
        ""Data_Type"": ""int"",
        ""Nullable"": ""N"",
        ""IsPK"": ""1"",
        ""Constraint_Name"": """",
        ""Data_Length"": null,
        ""Data_Default"": """",
        ""Char_Length"": null,
        ""Data_Precision"": 10,
        ""Data_Scale"": 0,
        ""Data_Length_Ex"": 10,
        ""Extra"": ""auto_increment"",
        ""CodeType"": null,
        ""CodeTypeComments"": null
    },
    ""PackageName"": ""com.example.demo_main"",
    ""Author"": ""milario"",
    ""Date"": ""2021-02-05"",
    ""DateTime"": ""2021-02-05 09:06:47""
}";
            // Any key that matches no TableModel member is silently dropped by the default
            // Newtonsoft settings, so a misspelt key leaves the member at its default instead of
            // raising an error.
            TableModel _mdl = Newtonsoft.Json.JsonConvert.DeserializeObject<TableModel>(_mdlJson);

            // The template object is given both the deserialized model and the raw template text;
            // Render must be called on it afterwards to get output.
            MilarioTemplate rlTemp = new MilarioTemplate(_mdl, strTemp);

            string strResult = rlTemp.Render();

            // Setting Text replaces the editor's whole document with the rendered result, so
            // output from an earlier click is not kept.
            this.rtxtInfo.Text = strResult;

        }

        protected override void Dispose(bool disposing){
            // Only the disposing path touches managed objects; when called from a finalizer
            // (disposing false) other objects may already be collected.
            if (disposing && (components != null)){
                components.Dispose();
            }
            // Form's base Dispose also disposes the child controls in the Controls collection,
            // which covers the buttons, host and rtxtInfo.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets its layout and wires its events. SuspendLayout at the start
        /// and ResumeLayout(false) at the end batch all layout work into one pass instead of
        /// re-laying out after each property change. resources reads design-time values from the
        /// form's resource file, used here for rtxtInfo.Encoding.
        /// </summary>
        private void InitializeComponent(){
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest));
            this.button1 = new System.Windows.Forms.Button();
            this.host = new System.Windows.Forms.Integration.ElementHost();
            this.edit = new ICSharpCode.AvalonEdit.TextEditor();
            this.rtxtInfo = new ICSharpCode.TextEditor.TextEditorControl();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(371, 569);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(97, 78);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // host
            // 
            this.host.Location = new System.Drawing.Point(29, 20);
            this.host.Margin = new System.Windows.Forms.Padding(2);
            this.host.Name = "host";
            this.host.Size = new System.Drawing.Size(288, 486);
            this.host.TabIndex = 0;
            this.host.Child = this.edit;
            // 
            // rtxtInfo
            // 
            this.rtxtInfo.Encoding = ((System.Text.Encoding)(resources.GetObject("rtxtInfo.Encoding")));
            this.rtxtInfo.Location = new System.Drawing.Point(422, 20);
            this.rtxtInfo.Margin = new System.Windows.Forms.Padding(2);
            this.rtxtInfo.Name = "rtxtInfo";
            this.rtxtInfo.ShowEOLMarkers = true;
            this.rtxtInfo.ShowSpaces = true;
            this.rtxtInfo.ShowTabs = true;
            this.rtxtInfo.ShowVRuler = true;
            this.rtxtInfo.Size = new System.Drawing.Size(374, 480);
            this.rtxtInfo.TabIndex = 12;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(541, 569);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(97, 78);
            this.button2.TabIndex = 13;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(711, 569);
            this.button3.Margin = new System.Windows.Forms.Padding(2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(97, 78);
            this.button3.TabIndex = 14;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(879, 569);
            this.button4.Margin = new System.Windows.Forms.Padding(2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(97, 78);
            this.button4.TabIndex = 15;
            this.button4.Text = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // frmTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1083, 829);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.rtxtInfo);
            this.Controls.Add(this.host);
            this.Controls.Add(this.button1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmTest";
            this.Text = "frmTest";
            this.Load += new System.EventHandler(this.frmTest_Load);
            this.ResumeLayout(false);

        }
    }
}
