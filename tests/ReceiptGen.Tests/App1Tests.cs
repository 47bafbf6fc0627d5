/*
 * Drives program 1's receipt and price-list view models through their commands, as its windows
 * would, and then reads the stored results back through DataService. The database tests skip on
 * any process that is not x64. They name their rows with an App1 prefix so they can pick them out
 * of the database file that all tests share.
 */
using System.Linq;
using ReceiptGen.App.ViewModels;
using ReceiptGen.Core;
using Xunit;

namespace ReceiptGen.Tests
{
    /// <summary>
    /// Program 1's view models, driven as its windows drive them.
    /// </summary>
    public class App1Tests
    {
        [SkippableFact]
        public void NewReceiptIsSavedWithItsLines()
        {
            TestDatabase.Require();
            var receipt = new ReceiptViewModel();
            Assert.Single(receipt.Items);
            receipt.NewItemCommand.Execute(null);
            receipt.NewItemCommand.Execute(null);
            receipt.Items[2].DeleteCommand.Execute(null);
            receipt.Items[0].Name = "App1 koláč";
            receipt.Items[0].Amount = 3;
            receipt.Items[0].UnitPrice = 12;
            receipt.Items[1].Name = "App1 káva";
            receipt.Items[1].Amount = 1;
            receipt.Items[1].UnitPrice = 30;
            receipt.SaveCommand.Execute(null);

            // The receipt's names joined with ", " pick it out among receipts that other tests
            // saved.
            var saved = new DataService().GetReceipts().Single(r => r.ItemsDisplayText == "App1 koláč, App1 káva");
            // 3 × 12 + 1 × 30 = 66.
            Assert.Equal(66, saved.TotalPrice);
        }

        [SkippableFact]
        public void PriceListEditsAreSaved()
        {
            TestDatabase.Require();
            var priceList = new PriceListViewModel();
            // OnLoaded is called here as the window's Loaded event would call it, before the
            // seeded Houska at 10 is expected among the items.
            priceList.OnLoaded();
            Assert.Contains(priceList.Items, i => i.Name == "Houska" && i.UnitPrice == 10);
            priceList.NewItemCommand.Execute(null);
            priceList.Items.Last().Name = "App1 preclík";
            priceList.NewItemCommand.Execute(null);
            priceList.Items.Last().Name = "App1 pletýnka";
            priceList.SaveCommand.Execute(null);

            // A fresh view model reloads from the database, so this round edits stored rows: one
            // price change and one removal in a single save.
            priceList = new PriceListViewModel();
            priceList.OnLoaded();
            priceList.Items.Single(i => i.Name == "App1 preclík").UnitPrice = 9;
            priceList.SelectedItem = priceList.Items.Single(i => i.Name == "App1 pletýnka");
            priceList.DeleteItemCommand.Execute(null);
            priceList.SaveCommand.Execute(null);

            var items = new DataService().GetPriceListItems();
            Assert.Contains(items, i => i.Name == "App1 preclík" && i.UnitPrice == 9);
            Assert.DoesNotContain(items, i => i.Name == "App1 pletýnka");
        }

        /// <summary>
        /// It calls no TestDatabase.Require, so unlike the database tests it is never skipped.
        /// </summary>
        [Fact]
        public void DeleteNeedsASelectionAndPickModeIsNotEditMode()
        {
            var priceList = new PriceListViewModel();
            var raised = false;
            priceList.DeleteItemCommand.CanExecuteChanged += (s, a) => raised = true;
            Assert.False(priceList.DeleteItemCommand.CanExecute(null));
            priceList.SelectedItem = new PriceListItemData();
            // Setting SelectedItem must raise CanExecuteChanged, or a bound delete button would
            // stay disabled after a selection.
            Assert.True(raised);
            Assert.True(priceList.DeleteItemCommand.CanExecute(null));

            Assert.False(priceList.IsPickMode);
            priceList.IsEditMode = false;
            // Pick mode follows edit mode: it starts off, and turning edit mode off turns it on.
            Assert.True(priceList.IsPickMode);
        }
    }
}
