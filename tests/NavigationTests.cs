using HomeScene;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class NavigationTests
{
    [Theory]
    [InlineData("_btnOpenSceneInventory", "Inventory")]
    [InlineData("_btnOpenSceneLuckyBox", "LuckySSSSS")]
    public void MenuButtonLoadsItsScene(string buttonField, string scene)
    {
        Kit.NewScene();
        var button = Kit.Add<Button>("Button");
        // Both fields get placeholder buttons first, then the field under test is overwritten with
        // the clicked one.
        Kit.Add<MenuButtons>("Menu")
            .With("_btnOpenSceneInventory", button.gameObject.AddComponent<Button>())
            .With("_btnOpenSceneLuckyBox", button.gameObject.AddComponent<Button>())
            .With(buttonField, button);
        // One frame lets the menu wire its click listeners before Invoke.
        Engine.RunFrame(0.1f);

        button.onClick.Invoke();

        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData("GotoInventoryScene", "Inventory")]
    [InlineData("GotoMapScene", "MapsScene")]
    [InlineData("GotoLuckyScene", "LuckySSSSS")]
    [InlineData("GotoCreepScene", "CreepScrene")]
    [InlineData("GotoCraftScene", "CraftSystem")]
    public void HomeSceneMessageLoadsItsScene(string message, string scene)
    {
        Kit.NewScene();
        var home = Kit.Add<HomeSceneManager>("Home");

        // SendMessage resolves by name, so each string must match a method on HomeSceneManager
        // exactly.
        home.gameObject.SendMessage(message);

        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }
}
