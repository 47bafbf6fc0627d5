namespace ReceiptGen.App2.ViewModels
{
    /// <summary>
    /// Marks the shell's view model.
    /// </summary>
    public interface IShellViewModel
    {
    }
}
