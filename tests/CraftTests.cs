/*
 * Drives the crafting screen through CraftScene. Each fact sets up a saved game, switches tabs or
 * clicks buttons, runs frames, and checks rows, button states, popups and saved values. The
 * helpers read whether a row's craft button is on, open tab 3 and pick its visible recipe with id
 * 1, and read gold and items 1 and 2 from PlayerPrefs in that order.
 */
using System.Linq;
using Common.Utilities;
using CraftSystem.Manager;
using CraftSystem.Ui_Controler;
using GameEvent;
using GameEvent.Events.Inventory;
using Hero.Data;
using Hero.Manager;
using Inventory.UIControler;
using LuckySummon.Ui;
using MyGame.FenteRia.Scripts.Resource;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CraftTests
{
    private static bool CanCraft(ReceiptItemUi row)
    {
        return Kit.Get<Button>(row, "_btnCraft").interactable;
    }

    private static ReceiptItemUi CopperBarRow(CraftScene scene)
    {
        scene.Tabs[3].isOn = true;
        Engine.RunFrame(0.1f);
        // Single fails unless exactly one visible row on tab 3 is recipe 1.
        return CraftScene.Rows<ReceiptItemUi>(scene.ItemRows).Single(r => r.Active && r.ItemReceipt.id == 1);
    }

    private static (int, int, int) Saved()
    {
        return (PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("Item_1"), PlayerPrefs.GetInt("Item_2"));
    }

    [Fact]
    public void ItemTabsShowTheirStarTiersHigherFirstWithCraftButtonsByGoldAndMaterials()
    {
        // 800 gold is exactly the price the first row shows, so the later Save with one gold less
        // turns its button off.
        var scene = new CraftScene(800, new[] { (7, 1) });
        var rows = CraftScene.Rows<ReceiptItemUi>(scene.ItemRows);
        // All seven recipes get a row; the tabs only hide or show them.
        Assert.Equal(7, rows.Length);

        scene.Tabs[1].isOn = true;
        Engine.RunFrame(0.1f);
        var shown = rows.Where(r => r.Active).ToArray();
        Assert.Equal(new[] { 6, 5, 5 }, shown.Select(r => r.ItemReceipt.star));
        Assert.Equal(new[] { true, false, false }, shown.Select(CanCraft));
        Assert.StartsWith("Legend Crown x1 6* - Dragon Armor 1/1, 800 gold", Kit.Get<Text>(shown[0], "_txtReceipt").text);
        // Three visible rows of 100 each give 300.
        Assert.Equal(300, scene.ItemRows.rectTransform().sizeDelta.y);
        Assert.True(scene.ItemRows.parent.gameObject.activeSelf);
        Assert.False(scene.HeroRows.parent.gameObject.activeSelf);

        // Save warms the managers again, and the inventory event makes the rows check their
        // buttons once more.
        CraftScene.Save(799, new[] { (7, 1) });
        EventDispatcherPortal.Dispatch(new RefreshInventoryEvent());
        Assert.False(CanCraft(shown[0]));

        // No frame is run here: the rows change inside the tab's callback as the toggle turns on.
        scene.Tabs[3].isOn = true;
        Assert.Equal(new[] { 2, 1 }, rows.Where(r => r.Active).Select(r => r.ItemReceipt.star));

        // Refreshing shows all seven rows again, whatever tab is on.
        scene.Pane.RefreshItemReceipts();
        Assert.Equal(7, rows.Count(r => r.Active));
    }

    [Fact]
    public void HeroTabFillsARowPerHeroRecipeAndTheUpgradePanelShowsOnlyLackingHeroesUpToFiveStars()
    {
        // No tab is switched, so the hero list is the one shown at the start.
        var scene = new CraftScene(300, new[] { (2, 3) }, HeroId.Sven);
        var rows = CraftScene.Rows<ReceiptHeroUpgradeUi>(scene.HeroRows);
        Assert.True(scene.HeroRows.parent.gameObject.activeSelf);
        Assert.False(scene.ItemRows.parent.gameObject.activeSelf);
        Assert.Equal(new[] { HeroId.Sven, HeroId.Pudge, HeroId.Jugger }, rows.Select(r => r.Hero.HeroId));
        Assert.All(rows, r => Assert.Equal(r.Hero.HeroId, r.Receipt.heroId));
        Assert.Equal(new[] { false, true, false }, rows.Select(r => Kit.Get<Button>(r, "_btnUpgrade").interactable));

        // After the refresh, Sven, whom the player owns, is no longer shown.
        scene.Pane.RefreshHeroUpgradePanel();

        Assert.Equal(new[] { HeroId.Pudge, HeroId.Jugger }, rows.Where(r => r.Active).Select(r => r.Hero.HeroId));
    }

    [Fact]
    public void ClosePanelHidesPanelAndCoverAndChecksWhatCanBeCrafted()
    {
        var scene = new CraftScene(10, new[] { (1, 2) });
        EventDispatcherPortal.Dispatch(new ShowUIWithCoverEvent(scene.Pane.transform.rectTransform(), true));
        Assert.True(scene.Cover.gameObject.activeSelf);

        scene.Pane.ClosePanel();

        Assert.False(scene.Pane.gameObject.activeSelf);
        Assert.False(scene.Cover.gameObject.activeSelf);
        // HasCraftableItem is checked as the panel closes: 10 gold and two of item 1 pay for a
        // copper bar, and 9 gold does not.
        Assert.True(Singleton<CraftSystemManager>.Instance.HasCraftableItem);
        CraftScene.Save(9, new[] { (1, 2) });
        scene.Pane.ClosePanel();
        Assert.False(Singleton<CraftSystemManager>.Instance.HasCraftableItem);
    }

    [Fact]
    public void CraftingAnItemSpendsGoldAndMaterialsAndShowsTheNewItemOnlyWhenAllAreAtHand()
    {
        var scene = new CraftScene(15, new[] { (1, 3) });
        var row = CopperBarRow(scene);

        CraftScene.Click(row, "_btnCraft");

        // 15 − 10 = 5 gold, 3 − 2 = 1 of item 1, and one new item 2, so a copper bar costs 10 gold
        // and two of item 1.
        Assert.Equal((5, 1, 1), Saved());
        var popup = CraftScene.Popup<ItemCraftCompletePopup>(scene.Popups);
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("Copper Bar x1 1*", Kit.Get<Text>(Kit.Get<StorageSlotUi>(popup, "_itemIconUi"), "_txtItem").text);
        Assert.False(Kit.Get<Button>(row, "_btnCraft").interactable);
        popup.OnBtnConfirmClicked();
        Assert.False(popup.gameObject.activeSelf);

        // The click runs even though the button is off; with 5 gold the craft is refused and
        // nothing is saved or shown.
        CraftScene.Click(row, "_btnCraft");

        Assert.Equal((5, 1, 1), Saved());
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void CraftingAHeroSpendsItsCostOwnsItShowsItAndRefreshesTheRows()
    {
        var scene = new CraftScene(300, new[] { (2, 3) });
        var pudgeRow = CraftScene.Rows<ReceiptHeroUpgradeUi>(scene.HeroRows)[1];

        CraftScene.Click(pudgeRow, "_btnUpgrade");
        // The hero popup needs a few frames before it shows.
        for (int i = 0; i < 3; i++) Engine.RunFrame(0.1f);

        Assert.True(Singleton<HeroManager>.Instance.IsContainHero(HeroId.Pudge));
        // Pudge costs all 300 gold and the three of item 2, and Hero_Pudge is saved as owned.
        Assert.Equal((0, 0, 1), (PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("Item_2"), PlayerPrefs.GetInt("Hero_Pudge")));
        var popup = CraftScene.Popup<PopupShowHero>(scene.Popups);
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("Pudge 3*", Kit.Get<Text>(popup, "_txtHero").text);
        Assert.False(Kit.Get<Button>(pudgeRow, "_btnUpgrade").interactable);
        CraftScene.Click(popup, "_btnClose");
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void ClickingARowsItemOpensItsDetailAndClosingItGivesTheCoverBackToTheCraftPanel()
    {
        var scene = new CraftScene(0, new[] { (1, 2) });

        CraftScene.Click(Kit.Get<StorageSlotUi>(CopperBarRow(scene), "_resultSlot"), "_btnSlot");
        Engine.RunFrame(0.1f);

        var popup = CraftScene.Popup<ItemDetailPopup>(scene.Popups);
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("Copper Bar x1 1*", Kit.Get<Text>(popup, "_txtItem").text);
        // When opened from crafting, the detail popup hides its inventory actions.
        Assert.False(Kit.Get<GameObject>(popup, "_objInventoryActions").activeSelf);
        CraftScene.Click(popup, "_btnClose");

        Assert.False(popup.gameObject.activeSelf);
        Assert.True(scene.Cover.gameObject.activeSelf);
        // Closing puts the cover back under the pane's parent, one place behind the pane.
        Assert.Same(scene.Pane.transform.parent, scene.Cover.transform.parent);
        Assert.Equal(scene.Pane.transform.GetSiblingIndex() - 1, scene.Cover.transform.GetSiblingIndex());
    }
}
