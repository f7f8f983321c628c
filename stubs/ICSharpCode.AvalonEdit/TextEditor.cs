// Plain stand-in for the AvalonEdit WPF text editor, which NuGet does not serve here and WPF does
// not run on this machine. It lets selvoVel's frmTest build: a WPF TextBox with the members that
// frmTest sets; highlighting and indentation are kept by value and change nothing on screen.
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Indentation;

namespace ICSharpCode.AvalonEdit
{
    public class TextEditor : System.Windows.Controls.TextBox
    {
        public TextEditor()
        {
            AcceptsReturn = true;
            AcceptsTab = true;
            TextArea = new TextArea();
            Options = new TextEditorOptions();
        }

        public IHighlightingDefinition SyntaxHighlighting { get; set; }

        public TextArea TextArea { get; private set; }

        public TextEditorOptions Options { get; private set; }
    }

    public class TextArea
    {
        public IIndentationStrategy IndentationStrategy { get; set; }
    }

    public class TextEditorOptions
    {
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    public class HighlightingManager
    {
        public static readonly HighlightingManager Instance = new HighlightingManager();

        public IHighlightingDefinition GetDefinition(string name)
        {
            return new HighlightingDefinition(name);
        }

        private class HighlightingDefinition : IHighlightingDefinition
        {
            public HighlightingDefinition(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }
        }
    }
}

namespace ICSharpCode.AvalonEdit.Indentation
{
    public interface IIndentationStrategy
    {
    }
}

namespace ICSharpCode.AvalonEdit.Indentation.CSharp
{
    public class CSharpIndentationStrategy : IIndentationStrategy
    {
        public CSharpIndentationStrategy(TextEditorOptions options)
        {
        }
    }
}
