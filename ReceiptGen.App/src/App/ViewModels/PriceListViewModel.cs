/*
 * Backs a price list window that either edits items or lets the user pick one. OnLoaded fills
 * Items from DataService, and new items and deletions are then tracked only in memory. Save sends
 * unsaved items (Id 0), existing items and the collected removed ids to DataService, then closes
 * the window.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ReceiptGen.App.Framework;
using ReceiptGen.Core;

namespace ReceiptGen.App.ViewModels
{
    public class PriceListViewModel : ViewModelBase
    {
        private bool isEditMode = true;
        private PriceListItemData selectedItem;
        private ObservableCollection<PriceListItemData> items;
        /// <summary>
        /// Ids of items deleted since loading, handed to DataService on Save so storage can drop
        /// them.
        /// </summary>
        private List<int> removedIds = new List<int>();

        public PriceListItemData SelectedItem
        {
            get { return selectedItem; }
            set { this.selectedItem = value; OnPropertyChanged("SelectedItem"); }
        }

        public bool IsEditMode
        {
            get { return isEditMode; }
            // IsPickMode is derived from this flag, so its change is announced here too or
            // bindings to IsPickMode would keep the old value.
            set { isEditMode = value; OnPropertyChanged("IsEditMode"); OnPropertyChanged("IsPickMode"); }
        }

        public bool IsPickMode
        {
            get { return !IsEditMode; }
        }

        public ObservableCollection<PriceListItemData> Items
        {
            get { return items; }
            set { items = value; OnPropertyChanged("Items"); }
        }

        public RelayCommand NewItemCommand { get; set; }
        public RelayCommand DeleteItemCommand { get; set; }
        public RelayCommand SaveCommand { get; set; }

        public PriceListViewModel()
        {
            Items = new ObservableCollection<PriceListItemData>();

            NewItemCommand = new RelayCommand(this, NewItem);
            // Delete is enabled only while an item is selected, which lets DeleteItem read
            // SelectedItem.Id without a null check.
            DeleteItemCommand = new RelayCommand(this, DeleteItem, () => SelectedItem != null);
            SaveCommand = new RelayCommand(this, Save);
        }

        public override void OnLoaded()
        {
            var data = new DataService();
            foreach (var item in data.GetPriceListItems())
            {
                Items.Add(item);
            }            
        }

        private void NewItem()
        {
            Items.Add(new PriceListItemData());
        }

        private void DeleteItem()
        {
            removedIds.Add(SelectedItem.Id);
            Items.Remove(SelectedItem);
        }

        private void Save()
        {
            var data = new DataService();
            // Id 0 marks an item never saved: with Ids 0, 5 and 7, the first goes to the new list
            // and 5 and 7 go to the existing list.
            data.SavePriceListItems(Items.Where(i => i.Id == 0).ToList(), Items.Where(i => i.Id != 0).ToList(), removedIds);
            CloseWindow();
        }
    }
}
