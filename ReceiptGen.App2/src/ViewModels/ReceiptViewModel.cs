/*
 * Edits a new receipt as a list of item view models and stores it. The dialog opens with one blank
 * line, and further lines come from the injected factory. Save converts each line to data, stamps
 * the current local time and closes the dialog.
 */
using Caliburn.Micro;
using Castle.Core;
using ReceiptGen.Core;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ReceiptGen.App2.ViewModels
{
    public class ReceiptViewModel : Screen
    {
        public Func<ReceiptItemViewModel> ReceiptItemViewModelFactory { get; set; }

        private ObservableCollection<ReceiptItemViewModel> items;
        public ObservableCollection<ReceiptItemViewModel> Items
        {
            get { return items; }
            set { if (Equals(value, items)) { return; } items = value; NotifyOfPropertyChange(() => Items); }
        }

        public ReceiptViewModel()
        {
            Items =
                new ObservableCollection<ReceiptItemViewModel>();
        }

        protected override void OnInitialize()
        {
            NewItem();
        }

        public void NewItem()
        {
            var newViewModel = ReceiptItemViewModelFactory();
            // Each line needs its parent set so that its Delete can remove it from this
            // collection.
            newViewModel.ParentViewModel = this;
            Items.Add(newViewModel);
        }

        public void Save()
        {
            DataService service = new DataService();
            service.CreateReceipt(new ReceiptData()
            {
                CreatedDate = DateTime.Now,
                Items = Items.Select(i => i.CreateDataItem())
            });

            TryClose();
        }
    }
}
