using System.Linq;
using Common.UI;
using Common.Utilities;
using CraftSystem.Ui_Controler;
using FenteRia.Scripts.UI;
using Hero.Manager;
using Managers.Inventory;
using MyGame.FenteRia.Scripts.Resource;
using PlayerData;
using UIControlder;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The crafting scene as its scene file holds it: a canvas with the panel holder and its cover, the
/// craft panel with four tabs and two row lists, and the rows' prefabs. Saved values are set and
/// warmed up first, as a saved game would be.
/// </summary>
internal class CraftScene
{
    public readonly Image Cover;
    public readonly CraftPaneManagerUi Pane;
    public readonly Toggle[] Tabs = new Toggle[4];
    public readonly Transform ItemRows;
    public readonly Transform HeroRows;

    public CraftScene(int gold, params (int itemId, int count)[] items)
    {
        Save(gold, items);
        Kit.NewScene();
        var canvas = Kit.Add<PanelHolderManager>("Canvas");
        Cover = Kit.Add<Image>("Cover", canvas.transform);
        Pane = Kit.Add<CraftPaneManagerUi>("Craft", canvas.transform);
        canvas.With("_cover", Cover).With("_panels", new[] { Pane.gameObject });
        var group = Pane.gameObject.AddComponent<ToggleGroup>();
        for (int i = 0; i < Tabs.Length; i++)
        {
            Tabs[i] = Kit.Add<Toggle>("Tab" + i, Pane.transform);
            Tabs[i].group = group;
        }
        ItemRows = Kit.Add<UpdateScrollSize>("ItemRows", Kit.Add<Image>("Items", Pane.transform).transform).transform;
        HeroRows = Kit.Add<UpdateScrollSize>("HeroRows", Kit.Add<Image>("Heroes", Pane.transform).transform).transform;
        var itemRow = Row<ReceiptItemUi>("_btnCraft");
        Pane.With("_tabs", group).With("_tabManager", group.gameObject.AddComponent<TabManager>().With("_tabs", Tabs))
            .With("_itemReceiptContainer", ItemRows).With("_objPanelItem", ItemRows.parent.gameObject)
            .With("_heroUpgradeReceiptContainer", HeroRows).With("_objPanelHero", HeroRows.parent.gameObject)
            .With("_receiptItemPrefab", itemRow).With("itemReciptPrefab", itemRow)
            .With("heroUpgradeItemPrefab", Row<ReceiptHeroUpgradeUi>("_btnUpgrade"));
        for (int i = 0; i < 5; i++) Engine.RunFrame(0.1f);
    }

    public static void Save(int gold, params (int itemId, int count)[] items)
    {
        PlayerPrefs.SetInt("Gold", gold);
        for (int itemId = 1; itemId <= 8; itemId++) PlayerPrefs.SetInt("Item_" + itemId, items.FirstOrDefault(i => i.itemId == itemId).count);
        Singleton<PlayerManager>.Instance.WarmUp();
        Singleton<InventoryManager>.Instance.WarmUp();
        Singleton<HeroManager>.Instance.Warmup();
    }

    public static T[] Rows<T>(Transform list)
    {
        return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<T>()).ToArray();
    }

    private static GameObject Row<T>(string buttonField) where T : Component, new()
    {
        var row = Kit.Add<T>(typeof(T).Name);
        row.With("_txtReceipt", Kit.Add<Text>("Text", row.transform)).With(buttonField, Kit.Add<Button>("Button", row.transform));
        row.transform.rectTransform().sizeDelta = new Vector2(400, 100);
        Engine.RegisterPrefab(row.gameObject);
        return row.gameObject;
    }
}
