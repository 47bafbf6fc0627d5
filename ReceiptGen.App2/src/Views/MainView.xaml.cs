using System.Windows;
using System.Windows.Controls;

namespace ReceiptGen.App2.Views
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : Window
    {
        /// <summary>
        /// Window for the receipt list; its named elements are bound by name to MainViewModel.
        /// </summary>
        public MainView()
        {
            InitializeComponent();
        }
    }
}
