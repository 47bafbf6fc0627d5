/*
 * Gives the rest of the program its data access, using plain data objects instead of the entity
 * types. Each public method opens its own context through CreateDataContext, does one read or
 * write, and disposes the context before returning. Reads copy entities into new data objects.
 * Writes build or edit entities and commit them with one SaveChanges call.
 */
using ReceiptGen.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReceiptGen.Core
{
    /// <summary>
    /// Provides data services.
    /// </summary>
    public class DataService : DataServiceBase
    {
        /// <summary>
        /// Loads summary of the receipts.
        /// </summary>
        public IEnumerable<ReceiptData> GetReceipts()
        {
            // The context is disposed when this block ends, so the query has to run before it
            // closes.
            using (var context = CreateDataContext())
            {
                // ToList runs the query while the context is still open; returning the deferred
                // query would fail when enumerated after disposal.
                return context.Receipts.Select(r => new ReceiptData
                {
                    Id = r.Id,
                    CreatedDate = r.CreatedDate,
                    Items = r.Items.Select(i => new ReceiptItemData
                    {
                        Id = i.Id,
                        Name = i.Name,
                        PriceListItemId = i.PriceListItemId,
                        UnitPrice = i.UnitPrice,
                        Amount = i.Amount
                    }),
                }).ToList();
            }
        }

        /// <summary>
        /// Loads price list items.
        /// </summary>
        public IEnumerable<PriceListItemData> GetPriceListItems()
        {
            using (var context = CreateDataContext())
            {
                return context.PriceListItems.Select(p => new PriceListItemData()
                {
                    Id = p.Id,
                    Name = p.Name,
                    UnitPrice = p.UnitPrice
                }).ToList();
            }
        }

        /// <summary>
        /// Save changes to the price list items on the server.
        /// </summary>
        public void SavePriceListItems(IList<PriceListItemData> newItems, IList<PriceListItemData> updatedItems, IList<int> removedItemIds)
        {
            using (var context = CreateDataContext())
            {
                // Only Name and UnitPrice are copied, so any Id on a new item is ignored.
                context.PriceListItems.AddRange(newItems.Select(n => new PriceListItem() { Name = n.Name, UnitPrice = n.UnitPrice }));

                var updatedIds = updatedItems.Select(i => i.Id).ToList();
                // Contains on a local list lets the filter run in the database, loading only the
                // entities that are being updated.
                var updatedEntities = context.PriceListItems.Where(i => updatedIds.Contains(i.Id)).ToList();
                foreach (var entity in updatedEntities)
                {
                    // SingleOrDefault throws if updatedItems holds the same Id twice.
                    var data = updatedItems.SingleOrDefault(i => i.Id == entity.Id);
                    if (data != null)
                    {
                        entity.Name = data.Name;
                        entity.UnitPrice = data.UnitPrice;
                    }
                }

                // Ids that match no row are skipped without error.
                context.PriceListItems.RemoveRange(context.PriceListItems.Where(i => removedItemIds.Contains(i.Id)));

                // Additions, updates and removals are all committed together by this single call;
                // if all three lists are empty, nothing is written.
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Stores a new receipt and its items; the Id values in the data objects are not copied.
        /// </summary>
        public void CreateReceipt(ReceiptData item)
        {
            using (var context = this.CreateDataContext())
            {
                var receipt = new Receipt()
                {
                    CreatedDate = item.CreatedDate,
                };

                foreach (var ii in item.Items)
                {
                    // Adding items through the navigation collection links each one to the new
                    // receipt when it is saved.
                    receipt.Items.Add(new ReceiptItem()
                    {
                        Name = ii.Name,
                        Amount = ii.Amount,
                        UnitPrice = ii.UnitPrice,
                        PriceListItemId = ii.PriceListItemId,
                    });
                }

                context.Receipts.Add(receipt);
                context.SaveChanges();
            }
        }
    }
}
