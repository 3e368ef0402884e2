// Stand-in for the FredCK.FCKeditorV2 package: a rich-text editor, here a plain multi-line text
// area whose text is the HTML being edited.
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    /// <summary>
    /// A text area that edits the HTML in <see cref="Value"/>, which is kept across postbacks.
    /// </summary>
    public class FCKeditor : TextBox
    {
        public FCKeditor()
        {
            TextMode = TextBoxMode.MultiLine;
        }

        /// <summary>
        /// The edited HTML.
        /// </summary>
        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// The folder of the editor's scripts; a text area needs none.
        /// </summary>
        public string BasePath { get; set; }

        /// <summary>
        /// The name of the editor's toolbar; a text area has none.
        /// </summary>
        public string ToolbarSet { get; set; }
    }
}
