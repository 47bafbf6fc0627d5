using System;
using System.ComponentModel;
using System.Windows;

namespace ReceiptGen.App.Framework
{
    /// <summary>
    /// Base of the view models: change notification and the window that shows a view model.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Closes the window showing this view model; set by ShowWindow, so that the view models
        /// themselves never touch a window.
        /// </summary>
        private Action closeWindow;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called when the window showing this view model has loaded.
        /// </summary>
        public virtual void OnLoaded()
        {
        }

        /// <summary>
        /// Opens the window for the view model (ReceiptGen.XWindow for XViewModel) with it as
        /// DataContext, and returns when that window has closed.
        /// </summary>
        protected void ShowWindow(ViewModelBase viewModel)
        {
            var name = viewModel.GetType().Name;
            var windowType = Type.GetType("ReceiptGen." + name.Substring(0, name.Length - "ViewModel".Length) + "Window");
            var window = (Window)Activator.CreateInstance(windowType);
            window.DataContext = viewModel;
            window.Loaded += (s, a) => viewModel.OnLoaded();
            viewModel.closeWindow = window.Close;
            window.ShowDialog();
        }

        protected void CloseWindow()
        {
            if (closeWindow != null)
            {
                closeWindow();
            }
        }
    }
}
