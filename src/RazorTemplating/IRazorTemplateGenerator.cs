/*
 * Declares registering Razor template strings per model type, optionally by name, compiling them,
 * and rendering a model to a string.
 */
namespace selvoVel.RazorTemplating
{
    public interface IRazorTemplateGenerator
    {
       void RegisterTemplate<TModel>(string templateString);
       void RegisterTemplate<TModel>(string templateName, string templateString);
       string CompileTemplates();
       string GenerateOutput<TModel>(TModel model);
       string GenerateOutput<TModel>(TModel model, string templateName);
    }
}
