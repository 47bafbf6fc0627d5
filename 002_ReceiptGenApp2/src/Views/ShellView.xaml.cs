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
        /// InitializeComponent is never called here, so none of the XAML content of this window is
        /// loaded.
        /// </summary>
        public ShellView()
        {
            
        }
    }
}
