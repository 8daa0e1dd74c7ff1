/*
 * Shows a 0–100 loading bar while player, inventory and hero data warm up, then opens the main
 * menu. Listeners attached in OnEnable add 50, 30 and 20 to a shared counter as each load event
 * arrives, and Update switches scenes once the slider reaches 100.
 */
using Common.Utilities;
using GameEvent;
using GameEvent.Events.Hero;
using GameEvent.Events.Inventory;
using Hero.Manager;
using Managers.Inventory;
using PlayerData;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingUi : MonoBehaviour
{
    [SerializeField] private Slider _sliderLoading;

    private int _progressValue;

    private EventDispatcher _eventDispatcher;

    private void Awake()
    {
        _eventDispatcher = Singleton<EventDispatcher>.Instance;
        // Replaces any slider set in the inspector, so a Slider must sit on this same GameObject.
        _sliderLoading = GetComponent<Slider>();
    }

    void Start()
    {
        _sliderLoading.maxValue = 100;
        _sliderLoading.minValue = 0;
        _sliderLoading.value = 0;
        // Unity runs OnEnable before Start, so the listeners are already attached when these
        // warm-ups raise their events.
        Singleton<PlayerManager>.Instance.WarmUp();
        Singleton<InventoryManager>.Instance.WarmUp();
        Singleton<HeroManager>.Instance.Warmup();
    }

    // Update is called once per frame
    void Update()
    {
        if (_sliderLoading.value >= 100)
        {
            SceneManager.LoadScene("Main Menu");
            // Zeroing the slider keeps the check from passing again on frames before the new scene
            // takes over.
            _sliderLoading.value = 0;
        }
    }

    private void OnEnable()
    {
        _eventDispatcher.AddListener<HeroDataLoadedEvent>(OnHeroDataLoaded);
        _eventDispatcher.AddListener<ItemDataLoadedEvent>(OnItemDataLoaded);
        _eventDispatcher.AddListener<PlayerResourceLoadedEvent>(OnPLayerResourceLoaded);
    }

    private void OnDisable()
    {
        // Skips unsubscribing if no dispatcher was obtained.
        if (_eventDispatcher != null)
        {
            _eventDispatcher.RemoveListener<HeroDataLoadedEvent>(OnHeroDataLoaded);
            _eventDispatcher.RemoveListener<ItemDataLoadedEvent>(OnItemDataLoaded);
            _eventDispatcher.RemoveListener<PlayerResourceLoadedEvent>(OnPLayerResourceLoaded);
        }
    }
    void OnHeroDataLoaded(HeroDataLoadedEvent @event)
    {
        _progressValue += 50;
        _sliderLoading.value = _progressValue;
    }

    void OnItemDataLoaded(ItemDataLoadedEvent @event)
    {
        _progressValue += 30;
        _sliderLoading.value = _progressValue;
    }

    void OnPLayerResourceLoaded(PlayerResourceLoadedEvent @event)
    {
        _progressValue += 20;
        _sliderLoading.value = _progressValue;
    }
}
