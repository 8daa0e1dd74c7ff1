// The host's part for the game's first scene: an object with a Slider and LoadingUi, and frames run
// until the main menu is loaded.
using System;
using Common.Utilities;
using GameEvent;
using GameEvent.Events.Hero;
using GameEvent.Events.Inventory;
using PlayerData;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

var loading = new GameObject("Loading");
var slider = loading.AddComponent<Slider>();
loading.AddComponent<LoadingUi>();
var dispatcher = Singleton<EventDispatcher>.Instance;
dispatcher.AddListener<PlayerResourceLoadedEvent>(e => Console.WriteLine($"player data loaded: slider {slider.value}"));
dispatcher.AddListener<ItemDataLoadedEvent>(e => Console.WriteLine($"item data loaded: slider {slider.value}"));
dispatcher.AddListener<HeroDataLoadedEvent>(e => Console.WriteLine($"hero data loaded: slider {slider.value}"));
for (int frame = 1; SceneManager.GetActiveScene().name != "Main Menu"; frame++)
{
    Engine.RunFrame(1 / 30f);
    Console.WriteLine($"frame {frame}: scene \"{SceneManager.GetActiveScene().name}\"");
}
