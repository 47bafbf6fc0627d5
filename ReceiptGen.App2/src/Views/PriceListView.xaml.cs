using System.Windows;
using System.Windows.Controls;
using ReceiptGen.App2.ViewModels;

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

            this.Loaded += (s, a) =>
            {
                var vm = (PriceListViewModel)this.DataContext;
                // In pick mode a double click picks the row under the cursor, which is SelectedItem.
                if (vm.IsPickMode)
                {
                    Items.MouseDoubleClick += (s2, a2) => vm.PickItem();
                }
            };
        }
    }
}
