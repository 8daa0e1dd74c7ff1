// The host's part for the game's first scene: an object with a Slider and LoadingUi, and frames run
// until the main menu is loaded.
using System;
using Common.Utilities;
using GameEvent;
using GameEvent.Events.Hero;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

var loading = new GameObject("Loading");
var slider = loading.AddComponent<Slider>();
loading.AddComponent<LoadingUi>();
Singleton<EventDispatcher>.Instance.AddListener<HeroDataLoadedEvent>(e => Console.WriteLine($"all data loaded: slider {slider.value}"));
for (int frame = 1; SceneManager.GetActiveScene().name != "Main Menu"; frame++)
{
    Engine.RunFrame(1 / 30f);
    Console.WriteLine($"frame {frame}: scene \"{SceneManager.GetActiveScene().name}\"");
}
