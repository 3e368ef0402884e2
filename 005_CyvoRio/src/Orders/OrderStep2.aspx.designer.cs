namespace CyvoRio.Orders
{
    public partial class OrderStep2
    {
    }
}
