/*
 * Opens the crafting scene's popups in response to dispatcher events. An item click opens the item
 * detail popup, a finished craft opens the craft-complete popup, and a hero summon opens the hero
 * popup. Each popup is spawned by path through TrashMan the first time it is needed, anchored to
 * the middle, parented under this object and kept for reuse. Every opening also dispatches a cover
 * event with true for that popup, and listeners exist only while this object is enabled.
 */
using Common.Utilities;
using Extensions;
using GameEvent;
using GameEvent.Events;
using GameEvent.Events.Inventory;
using Inventory.Models;
using Inventory.UIControler;
using LuckySummon.Ui;
using MyGame.FenteRia.Scripts.Resource;
using MyGame.FenteRia.Scripts.TrashMan;
using UnityEngine;

namespace CraftSystem.Ui_Controler
{
    public class CraftScenePopupManager : MonoBehaviour
    {
        #region Serialized field
        /// <summary>
        /// These are paths passed to TrashMan.spawn, and each popup is loaded only on first use.
        /// </summary>
        [SerializeField] private string popupShowItemCraftPath;
        [SerializeField] private string popupShowHeroCraftedPath;
        [SerializeField] private string popupItemDetailPath;
        
        #endregion
        #region Private Field
        
        
        private GameObject _popupItemDetail;
        private GameObject _popupCraftComplete;
        /// <summary>
        /// Unlike the other two popups, its PopupShowHero component is fetched on every summon
        /// rather than cached.
        /// </summary>
        private GameObject popupShowHero;
        
        private ItemDetailPopup _itemDetailPopup;
        private ItemCraftCompletePopup _itemCraftCompletePopup;

        private EventDispatcher _eventDispatcher;
        #endregion
        #region Life Cycle
        /// <summary>
        /// Sets _eventDispatcher before OnEnable adds listeners to it.
        /// </summary>
        void Awake()
        {
            
            _eventDispatcher = Singleton<EventDispatcher>.Instance;
        }

        private void OnEnable()
        {
            _eventDispatcher.AddListener<ItemClickEvent>( OnItemClicked);
            _eventDispatcher.AddListener<ItemCraftCompleteEvent>( OnItemCraftComplete);
            _eventDispatcher.AddListener<GameEvent.Events.Hero.OnHeroSummonEvent>( OnHeroSummonEvent);
        }

        private void OnDisable()
        {
            if (_eventDispatcher != null)
            {
                _eventDispatcher.RemoveListener<ItemClickEvent>( OnItemClicked);
                _eventDispatcher.RemoveListener<ItemCraftCompleteEvent>( OnItemCraftComplete);
                _eventDispatcher.RemoveListener<GameEvent.Events.Hero.OnHeroSummonEvent>( OnHeroSummonEvent);
            }
        }
        
        #endregion

        private void OnHeroSummonEvent(GameEvent.Events.Hero.OnHeroSummonEvent @event)
        {
            // Spawned once and then reused; each later summon only swaps the hero shown.
            if (popupShowHero == null)
            {
                popupShowHero = TrashMan.spawn(popupShowHeroCraftedPath);
                popupShowHero.transform.rectTransform().SetAnchor(AnchorPresets.MiddleCenter);
                popupShowHero.transform.rectTransform().SetParentAndResetTransform(transform.rectTransform());
            }
            popupShowHero.GetComponent<PopupShowHero>().Hero = @event.SummonHero;
            popupShowHero.SetActive(true);
            EventDispatcherPortal.Dispatch(new ShowUIWithCoverEvent(popupShowHero.transform.rectTransform(), true));
        }

        #region Popup item detail
        private void OnItemClicked(ItemClickEvent @event) {
            ShowPopupItemDetail(@event.Item);
        }

        private void OnItemCraftComplete(ItemCraftCompleteEvent @event) {
            ShowPopupItemCraftComplete(@event.Item);
        }

        /// <summary>
        /// The flags are set on every call, so a reused popup shows the item as outside the
        /// inventory and not in the left panel. The item is assigned last.
        /// </summary>
        private void ShowPopupItemDetail(BaseItem item) {
            
            if (_popupItemDetail == null)
            {
                _popupItemDetail = TrashMan.spawn(popupItemDetailPath);
                _popupItemDetail.transform.rectTransform().SetAnchor(AnchorPresets.MiddleCenter);
                _popupItemDetail.transform.rectTransform().SetParentAndResetTransform(transform.rectTransform());
                _itemDetailPopup = _popupItemDetail.GetComponent<ItemDetailPopup>();
            }
            _eventDispatcher.Dispatch(new ShowUIWithCoverEvent(_popupItemDetail.transform.rectTransform(), true));
            _popupItemDetail.SetActive(true);
            _itemDetailPopup.IsInInventory = false;
            _itemDetailPopup.IsLeftPanel = false;
            _itemDetailPopup.Item = item;
        }
        /// <summary>
        /// Assigning Item makes the popup refresh its icon at once.
        /// </summary>
        private void ShowPopupItemCraftComplete( BaseItem item) {
            if (_popupCraftComplete == null)
            {
                _popupCraftComplete = TrashMan.spawn(popupShowItemCraftPath);
                _popupCraftComplete.transform.rectTransform().SetAnchor(AnchorPresets.MiddleCenter);
                _popupCraftComplete.transform.rectTransform().SetParentAndResetTransform(transform.rectTransform());
                _itemCraftCompletePopup = _popupCraftComplete.GetComponent<ItemCraftCompletePopup>();
                
            }
            EventDispatcherPortal.Dispatch(new ShowUIWithCoverEvent(_popupCraftComplete.transform.rectTransform(), true));
            _popupCraftComplete.SetActive(true);
            _itemCraftCompletePopup.Item = item;
        }
        
        #endregion
    }
}
