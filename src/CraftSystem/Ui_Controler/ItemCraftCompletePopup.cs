/*
 * Shows a crafted item's icon in a popup. Assigning Item refreshes the icon slot at once, and
 * confirming dispatches a cover event with false for this popup.
 */
using GameEvent;
using Inventory.Models;
using Inventory.UIControler;
using MyGame.FenteRia.Scripts.Resource;
using MyGame.FenteRia.Scripts.TrashMan;
using UnityEngine;
using UnityEngine.UI;

namespace CraftSystem.Ui_Controler
{
    public class ItemCraftCompletePopup : MonoBehaviour
    {
        [SerializeField] private StorageSlotUi _itemIconUi;
        

        private BaseItem _item;
        
        public BaseItem Item { get { return _item; } 
            set {
                _item = value;
                RefreshUi();
            }
        }

        private void Start()
        {
            RefreshUi();
        }

        /// <summary>
        /// Does nothing when no icon slot is assigned in the inspector.
        /// </summary>
        public void RefreshUi()
        {
            if (_itemIconUi != null)
            {
                _itemIconUi.Item = _item;
            }
        }

        /// <summary>
        /// Only dispatches the event; it does not deactivate the popup itself.
        /// </summary>
        public void OnBtnConfirmClicked()
        {
            EventDispatcherPortal.Dispatch(new ShowUIWithCoverEvent(transform.rectTransform(), false));

        }
    }
}
