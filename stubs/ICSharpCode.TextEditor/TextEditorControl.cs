// Small working replacement for the ICSharpCode.TextEditor Windows Forms control, which NuGet does
// not serve here. Only the members that selvoVel's frmTest calls: a multi-line, monospaced text box
// that shows its text. Highlighting strategies are kept by name; no colouring is drawn, and the
// Show* flags and Encoding are kept but change nothing on screen.
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    /// <summary>
    /// Shows and edits plain text.
    /// </summary>
    public class TextEditorControl : TextBox
    {
        public TextEditorControl()
        {
            Multiline = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
            Font = new Font(FontFamily.GenericMonospace, 9F);
            Document = new DefaultDocument();
        }

        public Encoding Encoding { get; set; }

        public bool ShowEOLMarkers { get; set; }

        public bool ShowSpaces { get; set; }

        public bool ShowTabs { get; set; }

        public bool ShowVRuler { get; set; }

        public DefaultDocument Document { get; private set; }
    }
}

namespace ICSharpCode.TextEditor.Document
{
    /// <summary>
    /// The editor's document settings.
    /// </summary>
    public class DefaultDocument
    {
        public IHighlightingStrategy HighlightingStrategy { get; set; }
    }

    public interface IHighlightingStrategy
    {
        string Name { get; }
    }

    /// <summary>
    /// A highlighting strategy known by its name.
    /// </summary>
    public class DefaultHighlightingStrategy : IHighlightingStrategy
    {
        public DefaultHighlightingStrategy(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public static class HighlightingStrategyFactory
    {
        public static IHighlightingStrategy CreateHighlightingStrategy(string name)
        {
            return new DefaultHighlightingStrategy(name);
        }
    }
}
