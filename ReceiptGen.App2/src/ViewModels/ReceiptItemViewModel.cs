/*
 * Holds one editable line of a receipt and turns it into a ReceiptItemData for saving. A line can
 * be typed by hand or filled from the price list, which opens the price list view model in pick
 * mode. The line removes itself from the Items of its owning ReceiptViewModel, which the parent
 * sets right after creating it.
 */
using Caliburn.Micro;
using Castle.Core;
using ReceiptGen.Core;
using System;
using System.Collections.Generic;

namespace ReceiptGen.App2.ViewModels
{
    public class ReceiptItemViewModel : Screen
    {
        private string name = "";
        private decimal amount;
        private decimal unitPrice;
        private int? priceListItemId;

        public IWindowManager WindowManager { get; set; }
        public Func<PriceListViewModel> PriceListViewModelFactory { get; set; }
        /// <summary>
        /// DoNotWire stops Windsor from property-injecting this. The parent assigns it instead,
        /// since a resolved ReceiptViewModel would be a separate transient instance.
        /// </summary>
        [DoNotWire]
        public ReceiptViewModel ParentViewModel { get; set; }

        public string Name
        {
            get { return name; }
            set { name = value; NotifyOfPropertyChange(() => Name); }
        }

        public decimal Amount
        {
            get { return amount; }
            set { amount = value; NotifyOfPropertyChange(() => Amount); }
        }

        public decimal UnitPrice
        {
            get { return unitPrice; }
            set { unitPrice = value; NotifyOfPropertyChange(() => UnitPrice); }
        }

        public int? PriceListItemId
        {
            get { return priceListItemId; }
            set { priceListItemId = value; NotifyOfPropertyChange(() => PriceListItemId); }
        }

        public void PickFromPriceList()
        {
            var priceListViewModel = this.PriceListViewModelFactory();
            priceListViewModel.IsEditMode = false;
            WindowManager.ShowDialog(priceListViewModel);
            // ShowDialog blocks until the dialog closes. Any row still selected at that point is
            // taken, copying its name and unit price. With no selection, only the price list link
            // is cleared, and the typed name and price are kept.
            if (priceListViewModel.SelectedItem != null)
            {
                Name = priceListViewModel.SelectedItem.Name;
                UnitPrice = priceListViewModel.SelectedItem.UnitPrice;
                PriceListItemId = priceListViewModel.SelectedItem.Id;
            }
            else
            {
                PriceListItemId = null;
            }
        }

        public void Delete()
        {
            ParentViewModel.Items.Remove(this);
        }

        public ReceiptItemData CreateDataItem()
        {
            return new ReceiptItemData
            {
                Name = Name,
                Amount = Amount,
                UnitPrice = UnitPrice,
                PriceListItemId = PriceListItemId
            };
        }
    }
}
