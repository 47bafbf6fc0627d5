/*
 * Checks DataService against the shared database file: first use creating the database and seeding
 * the price list, one call saving added, changed and removed price-list items, receipts stored and
 * read back with their lines, and the ItemsDisplayText and TotalPrice of ReceiptData, which the
 * last test checks with no database.
 */
using System;
using System.Linq;
using ReceiptGen.Core;
using ReceiptGen.Model;
using Xunit;

namespace ReceiptGen.Tests
{
    public class DataServiceTests
    {
        private readonly DataService service = new DataService();

        /// <summary>
        /// Id 0 is passed for items that are not yet stored.
        /// </summary>
        private static PriceListItemData Item(int id, string name, decimal unitPrice) => new PriceListItemData { Id = id, Name = name, UnitPrice = unitPrice };

        [SkippableFact]
        public void FirstUseCreatesTheDatabaseAndSeedsThePriceList()
        {
            TestDatabase.Require();
            var seeded = new[] { ("Houska", 10m), ("Bageta", 16m), ("Chléb poloviční", 15m), ("Chléb celý", 25m), ("Rohlík", 2m) };
            // Ids 1 to 5 must be the five seeded items in this order, whichever test first created
            // the database.
            Assert.Equal(seeded, service.GetPriceListItems().Where(i => i.Id <= 5).Select(i => (i.Name, i.UnitPrice)));

            // Initializing again on the same file finds the database and seeds nothing twice.
            using (var context = new Context())
            {
                // Initializing over the existing file must not seed again, so Houska is still
                // found once.
                new DemoInitializer().InitializeDatabase(context);
                Assert.Equal(1, context.PriceListItems.Count(i => i.Name == "Houska"));
            }
        }

        [SkippableFact]
        public void SavingThePriceListStoresAddsChangesAndRemovals()
        {
            TestDatabase.Require();
            // The arguments are the items to add, the items to update and the Ids to remove; here
            // only additions.
            service.SavePriceListItems(new[] { Item(0, "Kobliha", 12), Item(0, "Loupák", 8) }, new PriceListItemData[0], new int[0]);
            var added = service.GetPriceListItems().Where(i => i.Name == "Kobliha" || i.Name == "Loupák").ToList();
            Assert.Equal(2, added.Count);

            // An updated Id that is no longer in the database is skipped.
            service.SavePriceListItems(new[] { Item(0, "Vánočka", 40) }, new[] { Item(added[0].Id, "Kobliha s džemem", 14), Item(99999, "Gone", 1) }, new[] { added[1].Id });

            var items = service.GetPriceListItems().ToList();
            Assert.Contains(items, i => i.Id == added[0].Id && i.Name == "Kobliha s džemem" && i.UnitPrice == 14);
            Assert.Contains(items, i => i.Name == "Vánočka" && i.UnitPrice == 40);
            // The removed Id, the skipped Id 99999 and its name must all be absent.
            Assert.DoesNotContain(items, i => i.Id == added[1].Id || i.Id == 99999 || i.Name == "Gone");
        }

        [SkippableFact]
        public void CreatedReceiptsAreListedWithTheirItems()
        {
            TestDatabase.Require();
            // A fixed date picks this receipt out among receipts that other tests saved.
            var date = new DateTime(2001, 2, 3, 8, 30, 0);
            service.CreateReceipt(new ReceiptData
            {
                CreatedDate = date,
                Items = new[]
                {
                    new ReceiptItemData { Name = "Houska", Amount = 2, UnitPrice = 10, PriceListItemId = 1 },
                    new ReceiptItemData { Name = "Káva", Amount = 1, UnitPrice = 35 },
                }
            });

            var receipt = service.GetReceipts().Single(r => r.CreatedDate == date);
            Assert.Equal("Houska, Káva", receipt.ItemsDisplayText);
            // 2 × 10 + 1 × 35 = 55.
            Assert.Equal(55, receipt.TotalPrice);
            // Each line keeps its PriceListItemId in order: 1 for the line from the price list,
            // null for the other.
            Assert.Equal(new int?[] { 1, null }, receipt.Items.Select(i => i.PriceListItemId));
        }

        [Fact]
        public void ItemsTextShowsThreeNamesAndTotalSumsTheLines()
        {
            // Line i is named Ni, with Amount i at a unit price of 1.5.
            ReceiptData Receipt(int lines) => new ReceiptData
            {
                Items = Enumerable.Range(1, lines).Select(i => new ReceiptItemData { Name = "N" + i, Amount = i, UnitPrice = 1.5m }).ToList()
            };

            Assert.Equal("N1, N2, N3", Receipt(3).ItemsDisplayText);
            // Five lines show the first three names followed by "...", while exactly three lines
            // show no dots.
            Assert.Equal("N1, N2, N3...", Receipt(5).ItemsDisplayText);
            // (1 + 2 + 3) × 1.5 = 9.
            Assert.Equal(9m, Receipt(3).TotalPrice);
            // A receipt with no lines totals 0.
            Assert.Equal(0m, Receipt(0).TotalPrice);
        }
    }
}
