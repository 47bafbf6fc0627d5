using System;
using System.Collections.Generic;

namespace ReceiptGen.Model
{
    /// <summary>
    /// Represents an item in the price list.
    /// </summary>
    public class PriceListItem
    {
        /// <summary>
        /// Creates a inew instance.
        /// </summary>
        public PriceListItem()
        {
            // Starts with an empty collection so callers can add to it without a null check.
            this.ReceiptItems = new List<ReceiptItem>();
        }

        /// <summary>
        /// Gets the pritce list item id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets the name of the item.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets the unit price.
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// Gets the referencing receipt items.
        /// </summary>
        public virtual ICollection<ReceiptItem> ReceiptItems { get; set; }
    }

    /// <summary>
    /// Represents a receipt.
    /// </summary>
    public class Receipt
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public Receipt()
        {
            // Starts with an empty collection so CreateReceipt can add items straight away.
            this.Items = new List<ReceiptItem>();
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the created at date.
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Gets the receipt items.
        /// </summary>
        public virtual ICollection<ReceiptItem> Items { get; set; }
    }

    /// <summary>
    /// Represents a receipt item.
    /// </summary>
    public class ReceiptItem
    {
        /// <summary>
        /// Gets the id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets the owning receipt ID.
        /// </summary>
        public int ReceiptId { get; set; }

        /// <summary>
        /// Gets the receipt.
        /// </summary>
        public Receipt Receipt { get; set; }

        /// <summary>
        /// Gets the item name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets the item amount.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Gets the unit price for the actual item.
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// Gets the total price of the amount of items in this receipt item (Amount * UnitPrice).
        /// </summary>
        public decimal TotalPrice { get { return this.UnitPrice * this.Amount; } }

        /// <summary>
        /// Gets the possible price list item reference.
        /// </summary>
        public int? PriceListItemId { get; set; }

        /// <summary>
        /// Gets the referenced price list item.
        /// </summary>
        public PriceListItem PriceListItem { get; set; }
    }
}
