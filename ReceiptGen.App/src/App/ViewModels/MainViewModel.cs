using ReceiptGen.App.Framework;

namespace ReceiptGen.App.ViewModels
{
    /// <summary>
    /// The main window: opens a new receipt, or the price list for editing.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        public RelayCommand NewReceiptCommand { get; set; }
        public RelayCommand PriceListCommand { get; set; }

        public MainViewModel()
        {
            NewReceiptCommand = new RelayCommand(this, () => ShowWindow(new ReceiptViewModel()));
            PriceListCommand = new RelayCommand(this, () => ShowWindow(new PriceListViewModel()));
        }
    }
}
