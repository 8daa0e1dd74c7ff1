using System.Collections.Generic;
using System.Linq;
using Common.Utilities;
using CraftSystem.Manager;
using CraftSystem.Models;
using Inventory.Models;
using Inventory.UIControler;
using Managers.Inventory;
using UnityEngine;
using UnityEngine.UI;

namespace CraftSystem.Ui_Controler
{
    /// <summary>
    /// One item recipe row: what it makes, in its slot and text, its star, materials and gold, and a
    /// craft button that is on only while they are at hand.
    /// </summary>
    public class ReceiptItemUi : MonoBehaviour
    {
        #region Serialize
        [SerializeField] private Text _txtReceipt;
        [SerializeField] private Button _btnCraft;
        [SerializeField] private StorageSlotUi _resultSlot;
        #endregion

        public ItemReceipt ItemReceipt { get; set; }
        public bool Active { get { return gameObject.activeSelf; } set { gameObject.SetActive(value); } }

        private void Start()
        {
            _btnCraft.onClick.AddListener(() => Singleton<CraftSystemManager>.Instance.CraftItem(ItemReceipt));
        }

        public void RefreshUi()
        {
            _resultSlot.Item = ItemReceipt.result;
            var result = Singleton<InventoryManager>.Instance.ItemsDatabaseManager.ItemVisualDic[ItemReceipt.result.itemId];
            _txtReceipt.text = $"{result.name} x{ItemReceipt.result.count} {ItemReceipt.star}* - {CostText(ItemReceipt.gold, ItemReceipt.materials)}";
        }

        public void RefreshBtnStatus(int gold)
        {
            _btnCraft.interactable = Singleton<CraftSystemManager>.Instance.IsEnough(gold, ItemReceipt.gold, ItemReceipt.materials);
        }

        /// <summary>
        /// Each material as its name with the count held and the count needed, then the gold.
        /// </summary>
        internal static string CostText(int gold, List<BaseItem> materials)
        {
            var inventory = Singleton<InventoryManager>.Instance;
            var itemVisuals = inventory.ItemsDatabaseManager.ItemVisualDic;
            return string.Join(", ", materials.Select(m => $"{itemVisuals[m.itemId].name} {inventory.GetItemCount(m.itemId)}/{m.count}"))
                + $", {gold} gold";
        }
    }
}
