// Stand-in for the AjaxControlToolkit package: the extenders that only add client-side
// behaviour to another control. Without their scripts they render nothing.
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>
    /// An extender of the control named by TargetControlID. It renders nothing.
    /// </summary>
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }
    }

    /// <summary>
    /// Up and down buttons for a numeric text box.
    /// </summary>
    public class NumericUpDownExtender : ExtenderControlBase
    {
        /// <summary>
        /// The lowest value the buttons step down to.
        /// </summary>
        public double Minimum { get; set; }
    }

    /// <summary>
    /// A pop-up calendar for a date text box.
    /// </summary>
    public class CalendarExtender : ExtenderControlBase
    {
    }

    /// <summary>
    /// Type-to-search in a list box or drop-down list.
    /// </summary>
    public class ListSearchExtender : ExtenderControlBase
    {
    }

    /// <summary>
    /// A confirmation question before a button posts back.
    /// </summary>
    public class ConfirmButtonExtender : ExtenderControlBase
    {
    }

    /// <summary>
    /// Shows a panel as a modal pop-up.
    /// </summary>
    public class ModalPopupExtender : ExtenderControlBase
    {
    }

    /// <summary>
    /// A strength indicator for a password text box.
    /// </summary>
    public class PasswordStrength : ExtenderControlBase
    {
    }
}
