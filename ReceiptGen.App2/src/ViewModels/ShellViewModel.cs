/*
 * Declares an empty class that implements IShellViewModel and adds no members of its own.
 */
using Caliburn.Micro;

namespace ReceiptGen.App2.ViewModels
{
    public class ShellViewModel : IShellViewModel
    {
    }
}
