/*
 * Compiles Razor templates into C# classes and runs them to produce text. Templates are registered
 * by name with their model type; CompileTemplates turns every registered template into code
 * deriving from RazorTemplateBase<TModel>, compiles them all into one in-memory assembly and
 * records each class's type; GenerateOutput then creates a fresh instance, sets Model and runs
 * Execute. A successful compile must follow the last registration before output is generated.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Razor;

namespace selvoVel.RazorTemplating
{
    /// <summary>
    /// 用System.Web.Razor与CodeDom编译、运行Razor模板
    /// </summary>
    public class RazorTemplateGenerator : IRazorTemplateGenerator
    {
        /// <summary>
        /// Every generated class lives in this namespace, and compiled types are looked up as this
        /// namespace plus the class name.
        /// </summary>
        private const string TemplateNamespace = "selvoVel.RazorTemplating.Compiled";

        /// <summary>
        /// 已注册的模板，键为模板名
        /// </summary>
        private readonly Dictionary<string, RegisteredTemplate> templates = new Dictionary<string, RegisteredTemplate>();

        private class RegisteredTemplate
        {
            public Type ModelType;
            public string TemplateString;
            public string ClassName;
            public Type CompiledType;
        }

        #region 注册

        /// <summary>
        /// 注册模型类型的默认模板
        /// </summary>
        public void RegisterTemplate<TModel>(string templateString)
        {
            RegisterTemplate<TModel>(GetDefaultName(typeof(TModel)), templateString);
        }

        /// <summary>
        /// 按名称注册模板，同名覆盖
        /// </summary>
        public void RegisterTemplate<TModel>(string templateName, string templateString)
        {
            // The class name uses the count before this entry is added, so the first registration
            // gets Template0 and the second Template1; replacing an entry also drops its compiled
            // type until the next compile.
            templates[templateName] = new RegisteredTemplate
            {
                ModelType = typeof(TModel),
                TemplateString = templateString,
                ClassName = "Template" + templates.Count
            };
        }

        private static string GetDefaultName(Type modelType)
        {
            // The full name is the key, so RegisterTemplate<TableModel>(text) and
            // GenerateOutput(tableModel) meet on selvoVel.Model.TableModel.
            return modelType.FullName;
        }

        #endregion

        #region 编译

        /// <summary>
        /// 编译全部已注册的模板，返回编译错误，全部成功时为空
        /// </summary>
        public string CompileTemplates()
        {
            List<CodeCompileUnit> units = new List<CodeCompileUnit>();
            // The set ignores case and removes duplicate paths; this assembly is referenced so
            // generated code can find RazorTemplateBase, and each model's assembly is added in the
            // loop.
            HashSet<string> references = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "System.dll",
                "System.Core.dll",
                typeof(RazorTemplateGenerator).Assembly.Location
            };
            foreach (RegisteredTemplate template in templates.Values)
            {
                RazorEngineHost host = new RazorEngineHost(new CSharpRazorCodeLanguage())
                {
                    DefaultBaseClass = GetCSharpName(typeof(RazorTemplateBase<>).MakeGenericType(template.ModelType)),
                    DefaultClassName = template.ClassName,
                    DefaultNamespace = TemplateNamespace
                };
                host.NamespaceImports.Add("System");
                host.NamespaceImports.Add("System.Linq");
                host.NamespaceImports.Add("System.Collections.Generic");
                GeneratorResults results = new RazorTemplateEngine(host).GenerateCode(new StringReader(template.TemplateString));
                if (!results.Success)
                {
                    // The first template with parser errors stops the whole compile; each error is
                    // prefixed with the class name, and no template gets a compiled type in this
                    // call.
                    return string.Join(Environment.NewLine, results.ParserErrors.Select(o => template.ClassName + " " + o));
                }
                units.Add(results.GeneratedCode);
                references.Add(template.ModelType.Assembly.Location);
            }

            CompilerParameters parameters = new CompilerParameters(references.ToArray())
            {
                GenerateInMemory = true
            };
            // All templates compile into one in-memory assembly, so a C# error in any template
            // fails every one of them.
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromDom(parameters, units.ToArray());
            StringBuilder errors = new StringBuilder();
            foreach (CompilerError error in compiled.Errors)
            {
                // Warnings are ignored; only errors count as failure.
                if (!error.IsWarning)
                {
                    errors.AppendLine(error.ToString());
                }
            }
            if (errors.Length > 0)
            {
                return errors.ToString();
            }
            foreach (RegisteredTemplate template in templates.Values)
            {
                template.CompiledType = compiled.CompiledAssembly.GetType(TemplateNamespace + "." + template.ClassName);
            }
            return "";
        }

        /// <summary>
        /// C#源码中的类型名，如 System.Collections.Generic.List&lt;selvoVel.Model.ColModel&gt;
        /// </summary>
        private static string GetCSharpName(Type type)
        {
            // A generic FullName looks like selvoVel.RazorTemplating.RazorTemplateBase`1[[...]];
            // cutting at the backtick leaves the plain name, and the + used for nested types
            // becomes a dot as in C# source.
            string name = type.FullName.Split('`')[0].Replace('+', '.');
            if (!type.IsGenericType)
            {
                return name;
            }
            // Type arguments are converted recursively and wrapped in angle brackets, giving
            // ...RazorTemplateBase<selvoVel.Model.TableModel>.
            return name + "<" + string.Join(", ", type.GetGenericArguments().Select(GetCSharpName)) + ">";
        }

        #endregion

        #region 生成

        /// <summary>
        /// 用模型类型的默认模板生成文本
        /// </summary>
        public string GenerateOutput<TModel>(TModel model)
        {
            // TModel is the static type at the call site, so a model passed as a base type looks
            // up that base type's template.
            return GenerateOutput(model, GetDefaultName(typeof(TModel)));
        }

        /// <summary>
        /// 用指定名称的模板生成文本
        /// </summary>
        public string GenerateOutput<TModel>(TModel model, string templateName)
        {
            // Throws KeyNotFoundException for an unregistered name, and the cast needs the
            // template registered with the same TModel; each call's new instance starts with an
            // empty buffer.
            RazorTemplateBase<TModel> template = (RazorTemplateBase<TModel>)Activator.CreateInstance(templates[templateName].CompiledType);
            template.Model = model;
            template.Execute();
            return template.ToString();
        }

        #endregion
    }
}
