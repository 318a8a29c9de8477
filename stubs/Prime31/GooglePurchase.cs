// Small replacement for Prime31's purchase record, written from this game's calls: the bought SKU.
namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
    }
}
