/*
 * Drives the main window: it lists the stored receipts and opens the receipt and price list
 * editors as modal dialogs. Windsor fills its public properties by property injection, and the
 * Func properties act as typed factories that yield a fresh dialog view model on each call. The
 * list is filled on first activation and refilled after a new-receipt dialog closes.
 */
using Caliburn.Micro;
using ReceiptGen.Core;
using System;
using System.Collections.ObjectModel;

namespace ReceiptGen.App2.ViewModels
{
    public class MainViewModel : Screen
    {
        private ObservableCollection<ReceiptData> items;

        public IWindowManager WindowManager { get; set; }
        public DataService DataService { get; set; }
        public Func<ReceiptViewModel> ReceiptViewModelFactory { get; set; }
        public Func<PriceListViewModel> PriceListViewModelFactory { get; set; }

        public ObservableCollection<ReceiptData> Items
        {
            get { return items; }
            set { items = value; NotifyOfPropertyChange(() => Items); }
        }

        public MainViewModel()
        {
            Items = new ObservableCollection<ReceiptData>();
        }

        public void NewItem()
        {
            ReceiptViewModel receiptViewModel = this.ReceiptViewModelFactory();
            WindowManager.ShowDialog(receiptViewModel);
            // ShowDialog returns only after the dialog closes, so this reload picks up a receipt
            // saved from it.
            RefreshData();
        }

        public void ShowPriceList()
        {
            PriceListViewModel priceListViewModel = this.PriceListViewModelFactory();
            WindowManager.ShowDialog(priceListViewModel);
        }

        protected override void OnInitialize()
        {
            RefreshData();
        }

        public void RefreshData()
        {
            Items.Clear();

            foreach (var receipt in DataService.GetReceipts())
            {
                Items.Add(receipt);
            }
        }
    }
}
