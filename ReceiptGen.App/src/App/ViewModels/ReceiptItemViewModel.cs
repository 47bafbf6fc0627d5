/*
 * One editable line of a receipt: name, amount, unit price and an optional link to a price list
 * entry. Picking opens a PriceListViewModel in pick mode as a window, then copies the chosen
 * entry's fields or clears the link if nothing was chosen. Delete removes the line from its owning
 * ReceiptViewModel, and CreateDataItem copies the current values into a ReceiptItemData for
 * saving.
 */
using ReceiptGen.App.Framework;
using ReceiptGen.Core;

namespace ReceiptGen.App.ViewModels
{
    public class ReceiptItemViewModel : ViewModelBase
    {
        private string name = "";
        private decimal amount;
        private decimal unitPrice;
        private int? priceListItemId;
        /// <summary>
        /// Owning receipt, kept so Delete can remove this line from its Items.
        /// </summary>
        private readonly ReceiptViewModel parent;

        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged("Name"); }
        }

        public decimal Amount
        {
            get { return amount; }
            set { amount = value; OnPropertyChanged("Amount"); }
        }

        public decimal UnitPrice
        {
            get { return unitPrice; }
            set { unitPrice = value; OnPropertyChanged("UnitPrice"); }
        }

        public int? PriceListItemId
        {
            get { return priceListItemId; }
            set { priceListItemId = value; OnPropertyChanged("PriceListItemId"); }
        }

        public RelayCommand PickFromPriceListCommand { get; set; }
        public RelayCommand DeleteCommand { get; set; }

        public ReceiptItemViewModel(ReceiptViewModel parent)
        {
            this.parent = parent;
            PickFromPriceListCommand = new RelayCommand(this, PickFromPriceList);
            DeleteCommand = new RelayCommand(this, Delete);
        }

        private void PickFromPriceList()
        {
            // SelectedItem is read right after ShowWindow, so the choice must already be made when
            // that call returns.
            var vm = new PriceListViewModel {IsEditMode = false};
            ShowWindow(vm);

            if (vm.SelectedItem != null)
            {
                Name = vm.SelectedItem.Name;
                UnitPrice = vm.SelectedItem.UnitPrice;
                PriceListItemId = vm.SelectedItem.Id;
            }
            else
            {
                // With nothing chosen, only the link is dropped, and the Name and UnitPrice
                // already typed stay as they are.
                PriceListItemId = null;
            }
        }

        private void Delete()
        {
            parent.Items.Remove(this);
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
