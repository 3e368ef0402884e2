namespace CyvoRio.Admin.Controls.Products.Specifications {
    
    
    public partial class CategorySpecifications {
        
        /// <summary>
        /// CategoryNamelbl control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label CategoryNamelbl;
        
        /// <summary>
        /// SpecificationsPanel control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::DBauer.Web.UI.WebControls.DynamicControlsPlaceholder SpecificationsPanel;
    }
}
