/*
 * Drives the crafting panel. It has three item tabs, each listing item recipes from two adjacent
 * star levels, and one tab listing hero upgrade recipes. Rows for both lists are pooled: Init
 * fills the item container and gathers each container's row components, and later refreshes add
 * spawned rows and reuse old ones, hiding rows with no recipe. Tab callbacks set _currentTab and
 * swap the item and hero panels before starting a refresh coroutine. Once Init has run, enabling
 * the panel or receiving an inventory or hero-list event starts the matching coroutine again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FenteRia.Scripts.UI;
using Common.UI;
using Common.Utilities;
using CraftSystem.Manager;
using CraftSystem.Models;
using Database;
using GameEvent;
using GameEvent.Events;
using GameEvent.Events.Hero;
using GameEvent.Events.Inventory;
using GameEvent.Events.MyGame.FenteRia.Scripts.UI;
using Gameplay;
using Hero.Data;
using Hero.Manager;
using Hero.Models;
using Inventory.Datafile;
using Inventory.LogicManger;
using Inventory.Models;
using LuckySummon.Ui;
using Managers.Inventory;
using MyGame.FenteRia.Scripts.Resource;
using MyGame.FenteRia.Scripts.TrashMan;
using PlayerData;
using UIControlder;
using UnityEngine;
using UnityEngine.UI;

namespace CraftSystem.Ui_Controler
{
    public class CraftPaneManagerUi : MonoBehaviour
    {
        #region Serialize
        [SerializeField] private ToggleGroup _tabs;
        [SerializeField] private Transform _itemReceiptContainer;
        [SerializeField] private Transform _heroUpgradeReceiptContainer;
        [SerializeField] private GameObject _objPanelItem;
        [SerializeField] private GameObject _objPanelHero;
        /// <summary>
        /// Row prefab used by Init to top up the item container to one row per recipe; rows added
        /// later by refreshes come from itemReciptPrefab instead.
        /// </summary>
        [SerializeField] private GameObject _receiptItemPrefab;
        [SerializeField] private TabManager _tabManager;
        
        [Space(10)]
        [SerializeField] private GameObject itemReciptPrefab;
        /// <summary>
        /// Hero row prefab spawned by AddHeroUpgradeItem for RefreshHeroUpgradePanel and passed to
        /// TrashMan by RefreshHeroList.
        /// </summary>
        [SerializeField] private GameObject heroUpgradeItemPrefab;

        [Space(10)] 
        [SerializeField] private GameObject craftEffectPrefab;
        
        #endregion
        #region private fields
        private InventoryManager _inventoryManager;
        private PlayerManager _playerManager;
        private ItemsDatabaseManager _itemsDatabaseManager;
        private HeroManager _heroManager;
        private HeroDatabaseManager heroDatabaseManager;
        /// <summary>
        /// Pooled rows for the item list, shared by all three item tabs; the list only grows, and
        /// rows past the current tab's recipe count are hidden, not removed.
        /// </summary>
        private List<ReceiptItemUi> _receiptItemUis = new List<ReceiptItemUi>();
        private List<ReceiptHeroUpgradeUi> _receiptHeroUis = new List<ReceiptHeroUpgradeUi>();
        /// <summary>
        /// Starts as Items1, which selects star 2 and star 1 recipes; Init and OnEnable read it to
        /// choose which panel and list to show.
        /// </summary>
        private CraftSceneTabEnum _currentTab = CraftSceneTabEnum.Items1;
        /// <summary>
        /// Full recipe list copied once in Awake; Init uses only its count to size the item
        /// container.
        /// </summary>
        private List<ItemReceipt> _itemReceipts = new List<ItemReceipt>();
        private EventDispatcher _eventDispatcher;
        
        private CraftSystemDbManager _craftSystemDbManager;
        #endregion
        #region Input
        /// <summary>
        /// Setting this only changes what the next refresh selects; it neither swaps panels nor
        /// starts a refresh.
        /// </summary>
        public CraftSceneTabEnum CurrentTab { get { return _currentTab; } set { _currentTab = value;} }
        #endregion
        #region Life Cycle
        /// <summary>
        /// Caches the singletons before OnEnable runs, which lets OnEnable add listeners to
        /// _eventDispatcher without a null check. The item recipe list is copied here once, so the
        /// database must be loaded by now.
        /// </summary>
        private void Awake()
        {
            _inventoryManager = Singleton<InventoryManager>.Instance;
            _playerManager = Singleton<PlayerManager>.Instance;
            _craftSystemDbManager = Singleton<DatabaseManager>.Instance.CraftSystemDbManager;
            

            _itemsDatabaseManager = _inventoryManager.ItemsDatabaseManager;
            _heroManager = Singleton<HeroManager>.Instance;
            heroDatabaseManager = Singleton<DatabaseManager>.Instance.HeroDatabaseManager;

            _eventDispatcher = Singleton<EventDispatcher>.Instance;

            _itemReceipts = _craftSystemDbManager.ItemReceipts.Values.ToList();
        }

        // Use this for initialization
        private void Start() {
            Init();
        }

        private void OnBecameVisible()
        {
            Debug.Log("OnBecameVisible");
        }

        #endregion
        #region Public method
        /// <summary>
        /// Re-runs the craftable-item check, sends the cover event with false for this panel, then
        /// closes the Craft panel through PanelHolderManager.
        /// </summary>
        public void ClosePanel()
        {
            Singleton<CraftSystemManager>.Instance.CheckCraftableItem();
            EventDispatcherPortal.Dispatch(new ShowUIWithCoverEvent(transform.rectTransform(), false));
            PanelHolderManager.Instance.ClosePanel(GamePanel.Craft);
        }
        #endregion
        #region Private method
        /// <summary>
        /// Runs once from Start, after the first OnEnable. Example: with 12 recipes and 8 existing
        /// children it spawns 4 rows, then reads a ReceiptItemUi from every child, so any extra
        /// children already there also join the pool.
        /// </summary>
        private void Init() {
            #region preload
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            
            
            int totalReceipt = _itemReceipts.Count;
            //check receiptItemUi container
            int childCount = _itemReceiptContainer.childCount;
            if (childCount < totalReceipt) {
                int spawnMore = totalReceipt - _itemReceiptContainer.childCount;
                for (int i = 0; i < spawnMore; i++) {
                    //instantiate more
                    var instantiate = TrashMan.spawn(_receiptItemPrefab);
                    instantiate.transform.SetParent(_itemReceiptContainer);
                }
            }
            
            //check all Children in item Receipt contair
            for (int i = 0; i < _itemReceiptContainer.childCount; i++) {
                _receiptItemUis.Add(_itemReceiptContainer.GetChild(i).GetComponent<ReceiptItemUi>());
            }
            
            for (int i = 0; i < _heroUpgradeReceiptContainer.childCount; i++)
            {
                _receiptHeroUis.Add(_heroUpgradeReceiptContainer.GetChild(i).GetComponent<ReceiptHeroUpgradeUi>());
            }
            
            stopwatch.Stop();
            #endregion

            // Fills the rows for the current tab, which is Items1 unless CurrentTab was set before
            // Start.
            StartCoroutine(RefreshItemReceipt());
            
            // Tab indexes map to the item tabs in reverse: index 1 is Items3 (stars 6 and 5),
            // index 2 is Items2, index 3 is Items1, and index 0 is the hero panel.
            _tabManager.SetCallBack(1,ShowReceipt3);
            _tabManager.SetCallBack(2,ShowReceipt2);
            _tabManager.SetCallBack(3, ShowReceipt1);
            _tabManager.SetCallBack(0, ShowHeroUpgradePanel);
            _tabManager.SetTabActive(0);
            // The item panel shows only when an item tab is current, never over the hero panel.
            _objPanelItem.SetActive(_currentTab != CraftSceneTabEnum.Heros);
            // Marks the row lists as built. OnEnable skips its refresh until then, because on the
            // first activation OnEnable runs before Start and the lists are still empty.
            this.isReady = true;
        }

        private bool isReady;
        /// <summary>
        /// Each item tab handler records its tab before starting the coroutine, because the
        /// coroutine reads _currentTab synchronously before its first yield.
        /// </summary>
        private void ShowReceipt1()
        {
            _objPanelItem.SetActive(true);
            _objPanelHero.SetActive(false);
            _currentTab = CraftSceneTabEnum.Items1;
            StartCoroutine(RefreshItemReceipt());
        }
        
        private void ShowReceipt2()
        {
            _objPanelItem.SetActive(true);
            _objPanelHero.SetActive(false);
            _currentTab = CraftSceneTabEnum.Items2;
            StartCoroutine(RefreshItemReceipt());
        }
        
        private void ShowReceipt3()
        {
            _objPanelItem.SetActive(true);
            _objPanelHero.SetActive(false);
            _currentTab = CraftSceneTabEnum.Items3;
            StartCoroutine(RefreshItemReceipt());
        }

        /// <summary>
        /// The hero tab refreshes through RefreshHeroList, which lists every hero recipe, not
        /// through RefreshHeroUpgradePanel.
        /// </summary>
        private void ShowHeroUpgradePanel()
        {
            _currentTab = CraftSceneTabEnum.Heros;
            _objPanelItem.SetActive(false);
            _objPanelHero.SetActive(true);
            StartCoroutine(RefreshHeroList());
        }

        #region Core logic 
        /// <summary>
        /// Listeners exist only while the panel is enabled, so a hidden panel ignores these events.
        /// After Init, re-enabling refreshes whichever list the current tab shows.
        /// </summary>
        private void OnEnable() {
            _eventDispatcher.AddListener<RefreshInventoryEvent>( OnInventoryRefresh);
            _eventDispatcher.AddListener<RefreshHeroListEvent>( OnHeroListRefresh);
            _eventDispatcher.AddListener<PanelItemDetailClosedEvent>( OnPanelItemDetailClose);

            
            if (isReady)
            {
                if (_currentTab != CraftSceneTabEnum.Heros)
                {
                    StartCoroutine(RefreshItemReceipt());
                }
                else
                {
                    StartCoroutine(RefreshHeroList());
                }   
            }
        }
        
        private void OnDisable() {
            if (_eventDispatcher != null) {
                _eventDispatcher.RemoveListener<RefreshInventoryEvent>( OnInventoryRefresh);
                _eventDispatcher.RemoveListener<RefreshHeroListEvent>( OnHeroListRefresh);
                _eventDispatcher.RemoveListener<PanelItemDetailClosedEvent>( OnPanelItemDetailClose);
            }
        }

        /// <summary>
        /// When an item detail popup closes, sends the cover event for this panel again with true.
        /// </summary>
        private void OnPanelItemDetailClose(PanelItemDetailClosedEvent @event)
        {
            _eventDispatcher.Dispatch(new ShowUIWithCoverEvent(transform.rectTransform(), true));

        }

        /// <summary>
        /// Every inventory change refreshes the item rows, even while the hero tab is current.
        /// </summary>
        void OnInventoryRefresh(RefreshInventoryEvent @event) {
            StartCoroutine(RefreshItemReceipt());
        }

        private void OnHeroListRefresh(RefreshHeroListEvent @event)
        {
            StartCoroutine(RefreshHeroList());
        }

        /// <summary>
        /// Builds a tab's list from two star buckets, the given star first and then star minus one.
        /// Example: star 4 yields all star 4 recipes followed by all star 3. The buckets are
        /// prepared again on each call and copied into a new list, so the database's lists are not
        /// changed.
        /// </summary>
        private List<ItemReceipt> GetReceiptByStar(int star)
        {
            _craftSystemDbManager.PrepareItemreceiptByStar();
            var receipts =new List<ItemReceipt>(_craftSystemDbManager.ReceiptFilterByStar[star]);
            receipts.AddRange(_craftSystemDbManager.ReceiptFilterByStar[star-1]);
            return receipts;
        }
        /// <summary>
        /// Fills rows with every recipe in the database, without star filtering. It indexes
        /// _receiptItemUis by recipe position, so the pool needs at least one row per recipe, as
        /// Init arranges when every container child has a ReceiptItemUi.
        /// </summary>
        public void RefreshItemReceipts() {
            var itemVisuals = _itemsDatabaseManager.ItemVisualDic;
            var itemReceipts = _craftSystemDbManager.ItemReceipts.Values.ToList();
            int currentGold = _playerManager.GetValue(PlayerResourceType.Gold);
            for (int i = 0; i < itemReceipts.Count; i++) {
                ReceiptItemUi itemUi = _receiptItemUis[i];
                itemUi.ItemReceipt = itemReceipts[i];
                itemUi.RefreshBtnStatus(currentGold);
                itemUi.Active = true;
                itemUi.RefreshUi();
                
            }
            _itemReceiptContainer.GetComponent<UpdateScrollSize>().UpdateSizeVerticalLayout(true);
        }

        /// <summary>
        /// Maps the tab to the upper star of its pair: Items1 to 2, Items2 to 4, Items3 to 6, any
        /// other tab to 1.
        /// </summary>
        private IEnumerator RefreshItemReceipt()
        {
            int starFilter = 2;
            if (_currentTab == CraftSceneTabEnum.Items1) starFilter = 2;
            else if (_currentTab == CraftSceneTabEnum.Items2) starFilter = 4;
            else if (_currentTab == CraftSceneTabEnum.Items3) starFilter = 6;
            else starFilter = 1;
            var itemReceipts = GetReceiptByStar(starFilter);
            var currentGold = _playerManager.GetValue(PlayerResourceType.Gold);
            
            // Missing rows are added one per frame, so a tab with 5 more recipes than rows waits 5
            // frames before any row is filled.
            if (itemReceipts.Count > _receiptItemUis.Count)
            {
                int diff = itemReceipts.Count - _receiptItemUis.Count;
                for (int i = 0; i < diff; i++)
                {
                    _receiptItemUis.Add(AddItemReceipt());
                    yield return null;
                }
            }

            for (int i = 0; i < _receiptItemUis.Count; i++)
            {
                ReceiptItemUi itemUi = _receiptItemUis[i];
                // Rows past the recipe count are hidden and keep their old recipe. Rows within it
                // get the recipe, then their UI, then button state checked against the gold read
                // above.
                itemUi.Active = i < itemReceipts.Count;
                if (i < itemReceipts.Count)
                {
                    itemUi.ItemReceipt = itemReceipts[i];
                    itemUi.RefreshUi();
                    itemUi.RefreshBtnStatus(currentGold);
                }
                
            }
            // The scroll size is recalculated one frame after the rows' active states change.
            yield return null;
            _itemReceiptContainer.GetComponent<UpdateScrollSize>().UpdateSizeVerticalLayout();
        }

        
        /// <summary>
        /// Shows one row per hero recipe. Each recipe is paired with its key by position in the
        /// Keys and Values lists of HeroReceipts, and the hero is looked up by that key.
        /// </summary>
        private IEnumerator RefreshHeroList()
        {
            var allHeroIds = heroDatabaseManager.AllHero.Keys.ToList();
            var heroReceiptIds = _craftSystemDbManager.HeroReceipts.Keys.ToList();
            var heroReceipts = _craftSystemDbManager.HeroReceipts.Values.ToList();
            
            // make sure receipt-UiItem enough
            List<ReceiptHeroUpgradeUi> missingItem;
            // Asks TrashMan for rows covering the gap between the pool size and the recipe count,
            // and appends whatever it returns.
            TrashMan.AddMissingItemToList(_receiptHeroUis.Count, heroReceipts.Count, heroUpgradeItemPrefab, _heroUpgradeReceiptContainer.rectTransform(), out missingItem);
            _receiptHeroUis.AddRange(missingItem);

            var receiptCount = heroReceipts.Count;
            // Only the first receiptCount rows are assigned and activated; later rows keep their
            // state. The loop yields once per pooled row, so the refresh spreads over that many
            // frames.
            for (int i = 0; i < _receiptHeroUis.Count; i++) {
                var heroUpgradeUi = _receiptHeroUis[i];
                if (i < receiptCount) {
                    heroUpgradeUi.Hero = heroDatabaseManager.GetHeroById(heroReceiptIds[i]);
                    heroUpgradeUi.Receipt = heroReceipts[i];
                    heroUpgradeUi.RefreshUi();
                    heroUpgradeUi.Active = true;
                }
                
                yield return null;
            }
            
            _heroUpgradeReceiptContainer.GetComponent<UpdateScrollSize>().UpdateSizeVerticalLayout();
        }
        
        /// <summary>
        /// Lists heroes the player does not own, not the whole recipe list. Example: unowned heroes
        /// of 3, 6 and 4 stars fill rows 0 and 2 and hide row 1. Each shown hero needs a
        /// HeroReceipts entry under its id, and rows past the unowned count are not touched.
        /// </summary>
        public void RefreshHeroUpgradePanel() {
            var allHeroIds = heroDatabaseManager.AllHero.Keys.ToList();
            var heroReceipts = _craftSystemDbManager.HeroReceipts;
            var notHaveHero = new List<BaseHero>();
            // accumulate not have hero
            for (int i = 0; i < allHeroIds.Count; i++) {
                if (!_heroManager.IsContainHero(allHeroIds[i])) {
                    notHaveHero.Add(heroDatabaseManager.GetHeroById(allHeroIds[i]));
                }
            }
            if (notHaveHero.Count > _receiptHeroUis.Count) {
                int addMore = notHaveHero.Count - _receiptHeroUis.Count;
                for (int i = 0; i < addMore; i++) {
                    _receiptHeroUis.Add(AddHeroUpgradeItem());
                }
            }
            for (int i = 0; i < notHaveHero.Count; i++) {

                //not display if star>5
                if (notHaveHero[i].HeroStar <= 5)
                {
                    _receiptHeroUis[i].Hero = notHaveHero[i];
                    _receiptHeroUis[i].Receipt = heroReceipts[notHaveHero[i].HeroId];
                    _receiptHeroUis[i].RefreshUi();
                    _receiptHeroUis[i].Active = true;
                }
                else
                {
                    _receiptHeroUis[i].Active = false;
                }
            }
            _heroUpgradeReceiptContainer.GetComponent<UpdateScrollSize>().UpdateSizeVerticalLayout(true);
        }
        #endregion
        #region Adding UI item
        /// <summary>
        /// SetParent with worldPositionStays true keeps world scale, which changes local scale
        /// under a scaled canvas; resetting it to one makes new rows match the rest.
        /// </summary>
        private ReceiptItemUi AddItemReceipt()
        {
            var go = TrashMan.spawn(itemReciptPrefab);
            go.transform.SetParent(_itemReceiptContainer, true);
            go.transform.localScale = Vector3.one;
            return go.GetComponent<ReceiptItemUi>();
        }
        /// <summary>
        /// New hero rows start inactive and appear only when a refresh assigns them a hero.
        /// </summary>
        private ReceiptHeroUpgradeUi AddHeroUpgradeItem() {
            var go = TrashMan.spawn(heroUpgradeItemPrefab);
            go.transform.SetParent(_heroUpgradeReceiptContainer);
            go.transform.localScale = Vector3.one;
            go.SetActive(false);
            return go.GetComponent<ReceiptHeroUpgradeUi>();
        }
        #endregion

        #endregion


    }
}
