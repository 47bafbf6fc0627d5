/*
 * Collects the lines of a new receipt, starting with one empty line. Save converts each line to
 * data and stores the receipt with the current local time through DataService, then closes the
 * window.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ReceiptGen.App.Framework;
using ReceiptGen.Core;

namespace ReceiptGen.App.ViewModels
{
    public class ReceiptViewModel : ViewModelBase
    {
        public ObservableCollection<ReceiptItemViewModel> Items { get; set; }
        public RelayCommand NewItemCommand { get; set; }
        public RelayCommand SaveCommand { get; set; }

        public ReceiptViewModel()
        {
            Items = new ObservableCollection<ReceiptItemViewModel>();
            // Adds one blank line so the form opens ready to fill.
            NewItem();

            NewItemCommand = new RelayCommand(this, NewItem);
            SaveCommand = new RelayCommand(this, Save);
        }

        private void NewItem()
        {
            Items.Add(new ReceiptItemViewModel(this));
        }

        private void Save()
        {
            var data = new DataService();
            // Select is lazy, so the lines are converted when DataService enumerates Items, not at
            // this point.
            data.CreateReceipt(new ReceiptData
            {
                CreatedDate = DateTime.Now,
                Items = Items.Select(i => i.CreateDataItem())
            });

            CloseWindow();

        }
    }
}
