/*
 * Shows one item's text and reports clicks through the event dispatcher; ItemText is shared with
 * the item detail popup.
 */
using Common.Utilities;
using GameEvent;
using GameEvent.Events.Inventory;
using Inventory.Models;
using Managers.Inventory;
using UnityEngine;
using UnityEngine.UI;

namespace Inventory.UIControler
{
    /// <summary>
    /// A slot showing one item; a click raises ItemClickEvent with it.
    /// </summary>
    public class StorageSlotUi : MonoBehaviour
    {
        #region Serialize
        [SerializeField] private Text _txtItem;
        [SerializeField] private Button _btnSlot;
        #endregion

        private BaseItem _item;

        public BaseItem Item
        {
            get { return _item; }
            set
            {
                _item = value;
                // A null item blanks the text without a database lookup.
                _txtItem.text = _item == null ? "" : ItemText(_item);
            }
        }

        private void Start()
        {
            // The lambda reads _item at click time, so it sends the latest Item, which may be
            // null.
            _btnSlot.onClick.AddListener(() => EventDispatcherPortal.Dispatch(new ItemClickEvent(_item)));
        }

        /// <summary>
        /// The item's name, count and star.
        /// </summary>
        internal static string ItemText(BaseItem item)
        {
            var itemVisual = Singleton<InventoryManager>.Instance.ItemsDatabaseManager.ItemVisualDic[item.itemId];
            // For an item named Sword with count 3 and star 2, this gives "Sword x3 2*"; an id
            // absent from the database throws.
            return $"{itemVisual.name} x{item.count} {itemVisual.star}*";
        }
    }
}
