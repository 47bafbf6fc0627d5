namespace ReceiptGen.Core
{
    /// <summary>
    /// Represents an item in the price list.
    /// </summary>
    public class PriceListItemData
    {
        /// <summary>
        /// Gets or sets the pritce list item id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the unit price.
        /// </summary>
        public decimal UnitPrice { get; set; }
    }
}
