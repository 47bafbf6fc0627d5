/*
 * Builds program 2's view models by hand, setting the properties its container would inject and
 * sharing one DataService. The window manager is replaced by UserWindowManager, whose ShowDialog
 * activates the screen and then runs the test's User action in place of the person at the dialog.
 * Because ShowDialog returns only after User has run, each test sets User before the call that
 * opens a dialog and checks the outcome afterwards. Database tests skip on any process that is not
 * x64 and mark their rows with App2 names.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using ReceiptGen.App2.ViewModels;
using ReceiptGen.Core;
using Xunit;

namespace ReceiptGen.Tests
{
    /// <summary>
    /// Program 2's view models, wired as its container injects them; the window manager plays the
    /// user's part in each dialog.
    /// </summary>
    public class App2Tests
    {
        private class UserWindowManager : IWindowManager
        {
            /// <summary>
            /// Must be set before any ShowDialog; it receives the activated screen and does what
            /// the user would do before the dialog closes.
            /// </summary>
            public Action<Screen> User;

            /// <summary>
            /// Only activates the screen, which runs its OnInitialize the first time; no window is
            /// shown.
            /// </summary>
            public void ShowWindow(object rootModel)
            {
                ((Screen)rootModel).Activate();
            }

            public void ShowDialog(object rootModel)
            {
                ((Screen)rootModel).Activate();
                User((Screen)rootModel);
            }
        }

        private readonly UserWindowManager windowManager = new UserWindowManager();
        private readonly MainViewModel main;
        /// <summary>
        /// Makes receipt lines wired to this window manager and price-list factory, so a line can
        /// open the price list as a pick dialog; the picking test takes a line straight from it.
        /// </summary>
        private readonly Func<ReceiptItemViewModel> lines;

        public App2Tests()
        {
            var data = new DataService();
            // Each call gives a new PriceListViewModel, so opening the price list twice loads the
            // saved items afresh the second time.
            Func<PriceListViewModel> priceLists = () => new PriceListViewModel { DataService = data };
            lines = () => new ReceiptItemViewModel { WindowManager = windowManager, PriceListViewModelFactory = priceLists };
            main = new MainViewModel
            {
                WindowManager = windowManager,
                DataService = data,
                ReceiptViewModelFactory = () => new ReceiptViewModel { ReceiptItemViewModelFactory = lines },
                PriceListViewModelFactory = priceLists,
            };
        }

        [SkippableFact]
        public void MainListsTheSavedReceiptsOnce()
        {
            TestDatabase.Require();
            new DataService().CreateReceipt(new ReceiptData { CreatedDate = DateTime.Now, Items = new[] { new ReceiptItemData { Name = "App2 listed" } } });
            windowManager.ShowWindow(main);
            Assert.Single(main.Items, r => r.ItemsDisplayText == "App2 listed");
            var count = main.Items.Count;
            // RefreshData has to replace the list, not append to it, so the count stays the same.
            main.RefreshData();
            Assert.Equal(count, main.Items.Count);
        }

        [SkippableFact]
        public void NewReceiptIsSavedAndListed()
        {
            TestDatabase.Require();
            windowManager.ShowWindow(main);
            windowManager.User = screen =>
            {
                var receipt = (ReceiptViewModel)screen;
                // The single starting line must refer back to the receipt that created it.
                Assert.Same(receipt, Assert.Single(receipt.Items).ParentViewModel);
                receipt.NewItem();
                receipt.NewItem();
                // After two NewItem calls there are three lines; removing the middle one leaves
                // the first and the last added, now at indexes 0 and 1.
                receipt.Items[1].Delete();
                receipt.Items[0].Name = "App2 chléb";
                receipt.Items[0].Amount = 2;
                receipt.Items[0].UnitPrice = 25;
                receipt.Items[1].Name = "App2 mléko";
                receipt.Items[1].Amount = 1;
                receipt.Items[1].UnitPrice = 20;
                receipt.Save();
            };
            main.NewItem();
            // 2 × 25 + 1 × 20 = 70; the saved receipt is in main's list once the dialog returns,
            // without calling RefreshData here.
            Assert.Equal(70, main.Items.Single(r => r.ItemsDisplayText == "App2 chléb, App2 mléko").TotalPrice);
        }

        [SkippableFact]
        public void PickingFromThePriceListFillsTheLine()
        {
            TestDatabase.Require();
            var line = lines();
            windowManager.User = screen =>
            {
                var priceList = (PriceListViewModel)screen;
                Assert.True(priceList.IsPickMode);
                // Id 2 is the second seeded item, Bageta at 16, so the line must take that name,
                // price and link.
                priceList.SelectedItem = priceList.Items.Single(i => i.Id == 2);
                priceList.PickItem();
            };
            line.PickFromPriceList();
            Assert.Equal(("Bageta", 16m, (int?)2), (line.Name, line.UnitPrice, line.PriceListItemId));

            // Closing without a choice unlinks the line and keeps its name and price.
            windowManager.User = screen => ((PriceListViewModel)screen).PickItem();
            line.PickFromPriceList();
            Assert.Equal(("Bageta", 16m, (int?)null), (line.Name, line.UnitPrice, line.PriceListItemId));
        }

        [SkippableFact]
        public void PriceListEditsAreSaved()
        {
            TestDatabase.Require();
            windowManager.User = screen =>
            {
                var priceList = (PriceListViewModel)screen;
                Assert.Contains(priceList.Items, i => i.Name == "Rohlík");
                priceList.NewItem();
                priceList.Items.Last().Name = "App2 bábovka";
                priceList.NewItem();
                priceList.Items.Last().Name = "App2 buchta";
                priceList.Save();
            };
            main.ShowPriceList();
            windowManager.User = screen =>
            {
                var priceList = (PriceListViewModel)screen;
                var raised = false;
                // The |= keeps raised true once a CanDeleteItem notification arrives, whatever
                // other properties are notified after it.
                priceList.PropertyChanged += (s, a) => raised |= a.PropertyName == "CanDeleteItem";
                Assert.False(priceList.CanDeleteItem);
                priceList.Items.Single(i => i.Name == "App2 bábovka").UnitPrice = 60;
                priceList.SelectedItem = priceList.Items.Single(i => i.Name == "App2 buchta");
                // With a selection, CanDeleteItem must be true and must have been notified, so a
                // bound button enables.
                Assert.True(raised && priceList.CanDeleteItem);
                priceList.DeleteItem();
                priceList.Save();
            };
            // A second dialog gets a new price list that reads the items saved by the first, so
            // its edits apply to stored rows.
            main.ShowPriceList();

            var items = new DataService().GetPriceListItems();
            Assert.Contains(items, i => i.Name == "App2 bábovka" && i.UnitPrice == 60);
            Assert.DoesNotContain(items, i => i.Name == "App2 buchta");
        }
    }
}
