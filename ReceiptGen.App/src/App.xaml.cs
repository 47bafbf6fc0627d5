using System.Windows;

namespace ReceiptGen
{
    /// <summary>
    /// Interaction logic for App.xaml; named ReceiptApp because the namespace ReceiptGen.App
    /// holds the view models.
    /// </summary>
    public partial class ReceiptApp : Application
    {
        /// <summary>
        /// Opens the main window in code: a StartupUri would be looked up at the root, not in src/.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new MainWindow().Show();
        }
    }
}
