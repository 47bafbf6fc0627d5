using System.Windows;
using System.Windows.Controls;

namespace ReceiptGen.App2.Views
{
    /// <summary>
    /// Interaction logic for ShellView.xaml
    /// </summary>
    public partial class ShellView : Window
    {
        /// <summary>
        /// Loads the XAML content of this window.
        /// </summary>
        public ShellView()
        {
            InitializeComponent();
        }
    }
}
