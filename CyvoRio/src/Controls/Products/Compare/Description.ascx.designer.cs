namespace CyvoRio.Controls.Products.Compare {
    
    
    public partial class Description {
    }
}
