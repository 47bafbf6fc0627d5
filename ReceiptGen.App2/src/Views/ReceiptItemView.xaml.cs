using System.Windows.Controls;

namespace ReceiptGen.App2.Views
{
    /// <summary>
    /// Interaction logic for ReceiptItemView.xaml
    /// </summary>
    public partial class ReceiptItemView : UserControl
    {
        /// <summary>
        /// One line of a receipt; its named elements are bound by name to ReceiptItemViewModel.
        /// </summary>
        public ReceiptItemView()
        {
            InitializeComponent();
        }
    }
}
