using System.Linq;
using Common.Utilities;
using CraftSystem.Manager;
using CraftSystem.Ui_Controler;
using GameEvent;
using GameEvent.Events.Inventory;
using Hero.Data;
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

    [Fact]
    public void ItemTabsShowTheirStarTiersHigherFirstWithCraftButtonsByGoldAndMaterials()
    {
        var scene = new CraftScene(800, (7, 1));
        var rows = CraftScene.Rows<ReceiptItemUi>(scene.ItemRows);
        Assert.Equal(7, rows.Length);

        scene.Tabs[1].isOn = true;
        Engine.RunFrame(0.1f);
        var shown = rows.Where(r => r.Active).ToArray();
        Assert.Equal(new[] { 6, 5, 5 }, shown.Select(r => r.ItemReceipt.star));
        Assert.Equal(new[] { true, false, false }, shown.Select(CanCraft));
        Assert.StartsWith("Legend Crown x1 6* - Dragon Armor 1/1, 800 gold", Kit.Get<Text>(shown[0], "_txtReceipt").text);
        Assert.Equal(300, scene.ItemRows.rectTransform().sizeDelta.y);
        Assert.True(scene.ItemRows.parent.gameObject.activeSelf);
        Assert.False(scene.HeroRows.parent.gameObject.activeSelf);

        CraftScene.Save(799, (7, 1));
        EventDispatcherPortal.Dispatch(new RefreshInventoryEvent());
        Assert.False(CanCraft(shown[0]));

        scene.Tabs[3].isOn = true;
        Assert.Equal(new[] { 2, 1 }, rows.Where(r => r.Active).Select(r => r.ItemReceipt.star));

        scene.Pane.RefreshItemReceipts();
        Assert.Equal(7, rows.Count(r => r.Active));
    }

    [Fact]
    public void HeroTabFillsARowPerHeroRecipeAndTheUpgradePanelShowsOnlyLackingHeroesUpToFiveStars()
    {
        PlayerPrefs.SetInt("Hero_" + HeroId.Sven, 1);
        var scene = new CraftScene(300, (2, 3));
        PlayerPrefs.SetInt("Hero_" + HeroId.Sven, 0);
        var rows = CraftScene.Rows<ReceiptHeroUpgradeUi>(scene.HeroRows);
        Assert.True(scene.HeroRows.parent.gameObject.activeSelf);
        Assert.False(scene.ItemRows.parent.gameObject.activeSelf);
        Assert.Equal(new[] { HeroId.Sven, HeroId.Pudge, HeroId.Jugger }, rows.Select(r => r.Hero.HeroId));
        Assert.All(rows, r => Assert.Equal(r.Hero.HeroId, r.Receipt.heroId));
        Assert.Equal(new[] { false, true, false }, rows.Select(r => Kit.Get<Button>(r, "_btnUpgrade").interactable));

        scene.Pane.RefreshHeroUpgradePanel();

        Assert.Equal(new[] { HeroId.Pudge, HeroId.Jugger }, rows.Where(r => r.Active).Select(r => r.Hero.HeroId));
        Assert.Equal(3, rows.Length);
    }

    [Fact]
    public void ClosePanelHidesPanelAndCoverAndChecksWhatCanBeCrafted()
    {
        var scene = new CraftScene(10, (1, 2));
        EventDispatcherPortal.Dispatch(new ShowUIWithCoverEvent(scene.Pane.transform.rectTransform(), true));
        Assert.True(scene.Cover.gameObject.activeSelf);

        scene.Pane.ClosePanel();

        Assert.False(scene.Pane.gameObject.activeSelf);
        Assert.False(scene.Cover.gameObject.activeSelf);
        Assert.True(Singleton<CraftSystemManager>.Instance.HasCraftableItem);
        CraftScene.Save(9, (1, 2));
        scene.Pane.ClosePanel();
        Assert.False(Singleton<CraftSystemManager>.Instance.HasCraftableItem);
    }
}
