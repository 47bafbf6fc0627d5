/*
 * Edits the price list or, in pick mode, lets a caller choose one entry. Rows load on
 * initialization, change only in memory, and are written back by Save; in pick mode the caller
 * reads SelectedItem once the dialog closes.
 */
using Caliburn.Micro;
using ReceiptGen.Core;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ReceiptGen.App2.ViewModels
{
    public class PriceListViewModel : Screen
    {
        private PriceListItemData selectedItem;
        private ObservableCollection<PriceListItemData> items;

        public DataService DataService { get; set; }

        /// <summary>
        /// Defaults to editing; a caller sets it to false before showing the dialog to switch to
        /// pick mode.
        /// </summary>
        private bool isEditMode = true;

        public PriceListItemData SelectedItem
        {
            get { return selectedItem; }
            // CanDeleteItem is raised again so that Caliburn re-evaluates the guard for DeleteItem
            // and enables that action only while a row is selected.
            set { selectedItem = value; NotifyOfPropertyChange(() => SelectedItem); NotifyOfPropertyChange(() => CanDeleteItem); }
        }

        public bool IsEditMode
        {
            get { return isEditMode; }
            set { isEditMode = value; NotifyOfPropertyChange(() => IsEditMode); NotifyOfPropertyChange(() => IsPickMode); }
        }

        public bool IsPickMode
        {
            get { return !IsEditMode; }
        }

        /// <summary>
        /// Ids of the rows removed since the dialog opened, passed to Save as the deletion list.
        /// </summary>
        List<int> removedIds = new List<int>(); 

        public ObservableCollection<PriceListItemData> Items
        {
            get { return items; }
            set { items = value; NotifyOfPropertyChange(() => Items); }
        }

        public PriceListViewModel()
        {
            Items = new ObservableCollection<PriceListItemData>();
        }

        protected override void OnInitialize()
        {
            DataService priceListService = new DataService();
            foreach (var item in priceListService.GetPriceListItems())
            {
                Items.Add(item);
            }
        }

        public void NewItem()
        {
            Items.Add(new PriceListItemData());
        }

        public void DeleteItem()
        {
            removedIds.Add(SelectedItem.Id);
            Items.Remove(SelectedItem);
        }

        public bool CanDeleteItem
        {
            get
            {
                return SelectedItem != null;
            }
        }


        public void Save()
        {
            // Rows with Id 0 have not been stored yet and go in as new; the rest are updates. For
            // example, Ids 0, 4 and 7, with 2 deleted, yield new [0], updated [4, 7] and removed
            // [2].
            DataService.SavePriceListItems(Items.Where(i => i.Id == 0).ToList(), Items.Where(i => i.Id != 0).ToList(), removedIds);
            TryClose();
        }

        public void PickItem()
        {
            TryClose();
        }

    }
}
