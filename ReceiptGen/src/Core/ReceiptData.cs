using System;
using System.Collections.Generic;
using System.Linq;

namespace ReceiptGen.Core
{
    public class ReceiptData
    {
        public DateTime CreatedDate { get; set; }

        public IEnumerable<ReceiptItemData> Items { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Lists at most the first three item names and adds "..." when there are more; for
        /// example, five items show three names followed by "...". Throws if Items is null.
        /// </summary>
        public string ItemsDisplayText { get { return string.Join(", ", this.Items.Select(i => i.Name).Take(3)) + (this.Items.Count() > 3 ? "..." : ""); } }

        /// <summary>
        /// With no items the total is 0. Each item adds UnitPrice times Amount, so 2 at 15 plus 3
        /// at 2 gives 36.
        /// </summary>
        public decimal TotalPrice { get { return this.Items.Select(i => i.TotalPrice).DefaultIfEmpty(0).Sum(); } }
    }

    /// <summary>
    /// Represents a receipt item.
    /// </summary>
    public class ReceiptItemData
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the item name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the possible price list item reference.
        /// </summary>
        public int? PriceListItemId { get; set; }

        /// <summary>
        /// Gets or sets the unit price for the actual item.
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// Gets or sets the item amount.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Gets the total price of the amount of items in this receipt item (Amount * UnitPrice).
        /// </summary>
        public decimal TotalPrice { get { return this.UnitPrice * this.Amount; } }
    }
}
