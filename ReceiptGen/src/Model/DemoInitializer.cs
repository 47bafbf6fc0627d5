/*
 * Fills a newly created database with a starting price list.
 */
using System.Data.Entity;
using System.Data.Entity.Migrations;

namespace ReceiptGen.Model
{
    public class DemoInitializer : CreateDatabaseIfNotExists<Context>
    {
        protected override void Seed(Context context)
        {
            // Matching on Id means a seed row that already has one of these Ids is updated, not
            // added again.
            context.PriceListItems.AddOrUpdate(
                r => r.Id,
                new PriceListItem() { Id = 1, Name = "Houska", UnitPrice = 10 },
                new PriceListItem() { Id = 2, Name = "Bageta", UnitPrice = 16 },
                new PriceListItem() { Id = 3, Name = "Chléb poloviční", UnitPrice = 15 },
                new PriceListItem() { Id = 4, Name = "Chléb celý", UnitPrice = 25 },
                new PriceListItem() { Id = 5, Name = "Rohlík", UnitPrice = 2 }
                );
        }
    }
}
