using System.Windows;
using System.Windows.Controls;

namespace ReceiptGen
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Has no logic of its own; everything lives in the XAML.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
