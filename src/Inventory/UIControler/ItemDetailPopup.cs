using GameEvent;
using GameEvent.Events.MyGame.FenteRia.Scripts.UI;
using Inventory.Models;
using MyGame.FenteRia.Scripts.Resource;
using UnityEngine;
using UnityEngine.UI;

namespace Inventory.UIControler
{
    /// <summary>
    /// Shows an item; its inventory actions only for an item of the inventory, and on the left of
    /// the screen when opened from the left panel. Setting Item redraws it.
    /// </summary>
    public class ItemDetailPopup : MonoBehaviour
    {
        private const float LeftPanelOffset = -300;

        #region Serialize
        [SerializeField] private Text _txtItem;
        [SerializeField] private GameObject _objInventoryActions;
        [SerializeField] private Button _btnClose;
        #endregion

        private BaseItem _item;

        public bool IsInInventory { get; set; }
        public bool IsLeftPanel { get; set; }

        public BaseItem Item
        {
            get { return _item; }
            set
            {
                _item = value;
                _txtItem.text = StorageSlotUi.ItemText(_item);
                _objInventoryActions.SetActive(IsInInventory);
                transform.rectTransform().anchoredPosition = new Vector2(IsLeftPanel ? LeftPanelOffset : 0, 0);
            }
        }

        private void Start()
        {
            _btnClose.onClick.AddListener(OnBtnCloseClicked);
        }

        private void OnBtnCloseClicked()
        {
            EventDispatcherPortal.Dispatch(new ShowUIWithCoverEvent(transform.rectTransform(), false));
            EventDispatcherPortal.Dispatch(new PanelItemDetailClosedEvent());
        }
    }
}
