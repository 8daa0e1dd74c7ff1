using System;
using Common.Utilities;
using GameEvent;
using GameEvent.Events.Hero;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void LoadingScreenFillsTheSliderThenLoadsMainMenuOnce()
    {
        Kit.NewScene();
        var slider = Kit.Add<Slider>("Loading");
        slider.gameObject.AddComponent<LoadingUi>();
        float valueWhenAllLoaded = -1;
        // Captures the slider at the moment the hero data event fires, which must already be full.
        Action<HeroDataLoadedEvent> lastLoaded = e => valueWhenAllLoaded = slider.value;
        Singleton<EventDispatcher>.Instance.AddListener(lastLoaded);

        Engine.RunFrame(0.1f);
        Singleton<EventDispatcher>.Instance.RemoveListener(lastLoaded);

        Assert.Equal(100, valueWhenAllLoaded);
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
        // After the scene switch the slider is expected back at 0.
        Assert.Equal(0, slider.value);
    }

    [Fact]
    public void PreloadMovesTheSliderThenLoadsTheLuckyBoxScene()
    {
        Kit.NewScene();
        var slider = Kit.Add<Slider>("Slider");
        Kit.Add<PreloadScene>("Preload").With("_sliderLoading", slider);

        Engine.RunFrame(0.1f);

        Assert.Equal(100, slider.value);
        Assert.Equal("LuckySSSSS", SceneManager.GetActiveScene().name);
    }
}
