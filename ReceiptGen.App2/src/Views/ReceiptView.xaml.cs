using System.Windows;
using System.Windows.Controls;

namespace ReceiptGen.App2.Views
{
    /// <summary>
    /// Interaction logic for ReceiptView.xaml
    /// </summary>
    public partial class ReceiptView : Window
    {
        /// <summary>
        /// Window for one receipt; its named elements are bound by name to ReceiptViewModel.
        /// </summary>
        public ReceiptView()
        {
            InitializeComponent();
        }
    }
}
