namespace CyvoRio.Admin.Controls.Orders {
    
    
    public partial class FinalTaxes {
        
        /// <summary>
        /// TaxNamelbl control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label TaxNamelbl;
        
        /// <summary>
        /// TaxValuelbl control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label TaxValuelbl;
    }
}
