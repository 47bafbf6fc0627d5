using System.Windows;
using System.Windows.Controls;

namespace ReceiptGen.App2.Views
{
    /// <summary>
    /// Interaction logic for PriceListView.xaml
    /// </summary>
    public partial class PriceListView : Window
    {
        /// <summary>
        /// Window for the price list; its named elements are bound by name to PriceListViewModel.
        /// </summary>
        public PriceListView()
        {
            InitializeComponent();
        }
    }
}
