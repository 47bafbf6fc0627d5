/*
 * Wraps an action and an optional condition as an ICommand. Each PropertyChanged from the owner
 * raises CanExecuteChanged, so bound controls ask CanExecute again after any property change; the
 * subscription keeps the command alive while the owner lives.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace ReceiptGen.App.Framework
{
    /// <summary>
    /// A command that runs an action; whether it can run is asked again whenever its owner raises
    /// PropertyChanged.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public RelayCommand(INotifyPropertyChanged owner, Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
            owner.PropertyChanged += (s, a) =>
            {
                // Copied first so the null check and the call see the same handler list.
                var handler = CanExecuteChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            };
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // Without a condition the command can always run; the parameter is ignored.
            return canExecute == null || canExecute();
        }

        public void Execute(object parameter)
        {
            execute();
        }
    }
}
