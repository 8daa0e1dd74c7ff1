/*
 * Builds the crafting screen on the engine from the stubs folder. The screen is a canvas with a
 * cover, a crafting pane with four grouped tab toggles, item and hero lists, and row and popup
 * prefabs registered as assets. It then runs five frames so Start and early coroutine steps have
 * happened. Save sets the saved gold, heroes and item counts and warms the three managers again,
 * so tests call it mid-test to change what the player owns. Rows and Popup read components back
 * off a list's children, and Click fires the button an object holds under a named field.
 */
using System;
using System.Linq;
using Common.UI;
using Common.Utilities;
using CraftSystem.Ui_Controler;
using FenteRia.Scripts.UI;
using Hero.Data;
using Inventory.UIControler;
using Hero.Manager;
using LuckySummon.Ui;
using Managers.Inventory;
using MyGame.FenteRia.Scripts.Resource;
using PlayerData;
using UIControlder;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The crafting scene as the README tells, after a saved game is set and warmed up.</summary>
internal class CraftScene
{
    public readonly Image Cover;
    public readonly CraftPaneManagerUi Pane;
    public readonly Toggle[] Tabs = new Toggle[4];
    public readonly Transform ItemRows;
    public readonly Transform HeroRows;
    public readonly Transform Popups;

    /// <summary>
    /// Save comes before the scene is built, so the managers already hold the chosen values before
    /// any of the scene's behaviours wake.
    /// </summary>
    public CraftScene(int gold, (int itemId, int count)[] items, params HeroId[] heroes)
    {
        Save(gold, items, heroes);
        Kit.NewScene();
        var canvas = Kit.Add<PanelHolderManager>("Canvas");
        Cover = Kit.Add<Image>("Cover", canvas.transform);
        Pane = Kit.Add<CraftPaneManagerUi>("Craft", canvas.transform);
        canvas.With("_cover", Cover).With("_panels", new[] { Pane.gameObject });
        // Sharing this group means turning one tab on turns the other three off.
        var group = Pane.gameObject.AddComponent<ToggleGroup>();
        for (int i = 0; i < Tabs.Length; i++)
        {
            Tabs[i] = Kit.Add<Toggle>("Tab" + i, Pane.transform);
            Tabs[i].group = group;
        }
        ItemRows = Kit.Add<UpdateScrollSize>("ItemRows", Kit.Add<Image>("Items", Pane.transform).transform).transform;
        HeroRows = Kit.Add<UpdateScrollSize>("HeroRows", Kit.Add<Image>("Heroes", Pane.transform).transform).transform;
        var itemRow = Widget<ReceiptItemUi>("_txtReceipt", "_btnCraft");
        itemRow.With("_resultSlot", Widget<StorageSlotUi>("_txtItem", "_btnSlot", itemRow.transform));
        var heroRow = Widget<ReceiptHeroUpgradeUi>("_txtReceipt", "_btnUpgrade");
        // Registering a row ends it, so the row itself never runs; only copies made from it do.
        Prefab(itemRow);
        Prefab(heroRow);
        Pane.With("_tabManager", group.gameObject.AddComponent<TabManager>().With("_tabs", Tabs))
            .With("_itemReceiptContainer", ItemRows).With("_objPanelItem", ItemRows.parent.gameObject)
            .With("_heroUpgradeReceiptContainer", HeroRows).With("_objPanelHero", HeroRows.parent.gameObject)
            .With("_receiptItemPrefab", itemRow.gameObject).With("itemReciptPrefab", itemRow.gameObject)
            .With("heroUpgradeItemPrefab", heroRow.gameObject);
        var craftComplete = Widget<ItemCraftCompletePopup>(null, null);
        craftComplete.With("_itemIconUi", Widget<StorageSlotUi>("_txtItem", "_btnSlot", craftComplete.transform));
        var itemDetail = Widget<ItemDetailPopup>("_txtItem", "_btnClose");
        itemDetail.With("_objInventoryActions", Kit.Add<Image>("Actions", itemDetail.transform).gameObject);
        Popups = Kit.Add<CraftScenePopupManager>("Popups", canvas.transform)
            .With("popupShowItemCraftPath", Prefab(craftComplete, "Popups/ItemCraftComplete"))
            .With("popupShowHeroCraftedPath", Prefab(Widget<PopupShowHero>("_txtHero", "_btnClose"), "Popups/ShowHero"))
            .With("popupItemDetailPath", Prefab(itemDetail, "Popups/ItemDetail")).transform;
        // Five frames of 0.1 s bring the clock to 0.5 s; a coroutine started in Start on the first
        // frame resumes within them if it waits 0.4 s or less.
        for (int i = 0; i < 5; i++) Engine.RunFrame(0.1f);
    }

    public static void Save(int gold, (int itemId, int count)[] items, params HeroId[] heroes)
    {
        PlayerPrefs.SetInt("Gold", gold);
        foreach (HeroId heroId in Enum.GetValues(typeof(HeroId))) PlayerPrefs.SetInt("Hero_" + heroId, heroes.Contains(heroId) ? 1 : 0);
        // An id missing from items gets the default tuple and so count 0: items { (7, 1) } saves
        // Item_7 = 1 and 0 for ids 1 to 6 and 8.
        for (int itemId = 1; itemId <= 8; itemId++) PlayerPrefs.SetInt("Item_" + itemId, items.FirstOrDefault(i => i.itemId == itemId).count);
        // The key "Gold" is PlayerResourceType.Gold's name, which PlayerManager.WarmUp reads back.
        Singleton<PlayerManager>.Instance.WarmUp();
        Singleton<InventoryManager>.Instance.WarmUp();
        Singleton<HeroManager>.Instance.Warmup();
    }

    /// <summary>The components T on the children of list; null where a child has none.</summary>
    public static T[] Rows<T>(Transform list)
    {
        return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<T>()).ToArray();
    }

    public static T Popup<T>(Transform popups)
    {
        // Single throws unless exactly one child has a T, so a popup that never opened, or one
        // that opened twice, fails the test here.
        return Rows<T>(popups).Single(popup => popup != null);
    }

    public static void Click(object owner, string buttonField)
    {
        // onClick.Invoke does not look at interactable, so this runs the handlers even for a
        // button that is off, letting tests check that the handler itself refuses.
        Kit.Get<Button>(owner, buttonField).onClick.Invoke();
    }

    private static T Widget<T>(string textField, string buttonField, Transform parent = null) where T : Component, new()
    {
        var widget = Kit.Add<T>(typeof(T).Name, parent);
        if (textField != null) widget.With(textField, Kit.Add<Text>("Text", widget.transform));
        if (buttonField != null) widget.With(buttonField, Kit.Add<Button>("Button", widget.transform));
        // Each row is 100 high, so three visible rows give the 300 that CraftTests expects as the
        // list's height.
        widget.transform.rectTransform().sizeDelta = new Vector2(400, 100);
        return widget;
    }

    private static string Prefab(Component root, string path = null)
    {
        Engine.RegisterPrefab(root.gameObject, path);
        // Returns path unchanged, so the call can be passed straight into a popup path field.
        return path;
    }
}
