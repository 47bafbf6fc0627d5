/*
 * Hosts a PriceListViewModel, and in pick mode a double click on the Grid closes the window so the
 * caller can read the selection.
 */
using System.Windows;
using System.Windows.Controls;
using ReceiptGen.App.ViewModels;

namespace ReceiptGen
{
    /// <summary>
    /// Interaction logic for PriceListWindow.xaml
    /// </summary>
    public partial class PriceListWindow : Window
    {
        public PriceListWindow()
        {
            InitializeComponent();

            this.Loaded += (s, a) =>
            {
                // The DataContext is read on Loaded, after it has been set, and the cast expects a
                // PriceListViewModel.
                var vm = (PriceListViewModel) this.DataContext;
                if (vm.IsPickMode)
                {
                    Grid.MouseDoubleClick += (s2, a2) => Close();
                }
            };
        }        
    }
}
