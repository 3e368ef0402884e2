// Stand-in for the AjaxControlToolkit package: one entry of a cascading drop-down list, as a web
// service method returns it.
namespace AjaxControlToolkit
{
    /// <summary>
    /// The text and value of one item of a <see cref="CascadingDropDown"/> list.
    /// </summary>
    public class CascadingDropDownNameValue
    {
        public string name;
        public string value;

        public CascadingDropDownNameValue()
        {
        }

        public CascadingDropDownNameValue(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
    }
}
