using System.Windows;

namespace ReceiptGen
{
    /// <summary>
    /// Interaction logic for App.xaml; named ReceiptApp because the namespace ReceiptGen.App
    /// holds the view models.
    /// </summary>
    public partial class ReceiptApp : Application
    {
    }
}
