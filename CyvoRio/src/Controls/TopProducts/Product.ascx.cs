namespace CyvoRio.Controls.TopProducts
{
    /// <summary>
    /// A product of the top products list, shown as the manufacturers' product box
    /// </summary>
    public class Product : CyvoRio.Controls.Manufacturers.Product
    {
    }
}
