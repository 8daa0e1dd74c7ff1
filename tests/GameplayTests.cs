/*
 * Checks three gameplay pieces outside the crafting screen: the team setup panel, built by filling
 * its public fields through reflection; the ocean's lightning coroutine, timed with half-second
 * frames; and the hero reward event's default level.
 */
using System;
using System.Linq;
using Common.Utilities;
using FenteRia.Scripts.UI;
using GameEvent;
using GameEvent.Events.Reward;
using Gameplay;
using Hero.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    [Fact]
    public void TeamSetUpFillsPartiesWithToggledUnitsOnlyAndClosePanelHidesIt()
    {
        Kit.NewScene();
        var canvas = Kit.Add<PanelHolderManager>("Canvas").With("_cover", Kit.Add<Image>("Cover"));
        var panel = Kit.Add<SetUpTeamPanelManager>("SetUpTeam", canvas.transform);
        // GetFields reads only public fields. Each Toggle becomes a child toggle named after its
        // field, each GameObject and Sprite a new named object, and each party a fresh
        // PartyDataGameplay.
        foreach (var field in typeof(SetUpTeamPanelManager).GetFields())
        {
            if (field.FieldType == typeof(Toggle)) field.SetValue(panel, Kit.Add<Toggle>(field.Name, panel.transform));
            else if (field.FieldType == typeof(GameObject)) field.SetValue(panel, new GameObject(field.Name));
            else if (field.FieldType == typeof(Sprite)) field.SetValue(panel, new Sprite { name = field.Name });
            else if (field.FieldType == typeof(PartyDataGameplay)) field.SetValue(panel, new PartyDataGameplay());
        }
        // Pudge is put in the ally party first, yet only Sven is expected after StartBattle, so
        // the party is rebuilt from the toggles rather than added to.
        panel.partyAllyData.AddHeroes(panel.pudgePrefab);
        panel.allySven.isOn = panel.allyMinionArcher.isOn = true;
        panel.enemyPudge.isOn = panel.enemyMinionSword.isOn = true;

        // StartBattle still runs after the panel is hidden.
        panel.ClosePanel();
        Assert.False(panel.gameObject.activeSelf);
        panel.StartBattle();

        Assert.Equal(new[] { panel.svenPrefab }, panel.partyAllyData.listHeroes);
        Assert.Equal((panel.minionArcherPrefab, panel.archerAvatar), panel.partyAllyData.listCreeps.Select(c => (c.prefab, c.avatar)).Single());
        Assert.Equal(new[] { panel.pudgePrefab }, panel.partyEnemyData.listHeroes);
        Assert.Equal((panel.minionSwordPrefab, panel.swordAvatar), panel.partyEnemyData.listCreeps.Select(c => (c.prefab, c.avatar)).Single());
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OceanLightningShowsAfterTheDelayInsideTheRange()
    {
        Kit.NewScene();
        var ocean = Kit.Add<BackOceanController>("Ocean");
        var lightning = new GameObject("Lightning").transform;
        lightning.SetParent(ocean.transform);
        lightning.gameObject.SetActive(false);
        ocean.With("lightning", lightning).With("delayLightning", new Vector2(1, 2)).With("randomLocalX", new Vector2(-3, 3));

        Engine.RunFrame(0.5f);
        // Two frames bring the clock to 1 s, the lower end of the 1 to 2 s delay, and the
        // lightning must still be hidden.
        Engine.RunFrame(0.5f);
        Assert.False(lightning.gameObject.activeSelf);
        // Four more frames reach 3 s, past the longest 2 s delay even when counted from the first
        // frame's 0.5 s.
        for (int i = 0; i < 4; i++) Engine.RunFrame(0.5f);

        Assert.True(lightning.gameObject.activeSelf);
        Assert.InRange(lightning.localPosition.x, -3, 3);
    }

    [Fact]
    public void HeroRewardEventIsCarriedWithLevelOneUnlessGiven()
    {
        OpenPopupHeroReward received = null;
        Action<OpenPopupHeroReward> listener = e => received = e;
        Singleton<EventDispatcher>.Instance.AddListener(listener);

        EventDispatcherPortal.Dispatch(new OpenPopupHeroReward(HeroId.Pudge, 3));
        // The listener is removed so that later dispatches of this event no longer reach this
        // test's variable.
        Singleton<EventDispatcher>.Instance.RemoveListener(listener);

        // The event was built with no level, so it carries 1.
        Assert.Equal((HeroId.Pudge, 3, 1), (received.HeroRewardId, received.HeroStar, received.HeroLevel));
    }
}
