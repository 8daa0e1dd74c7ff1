/*
 * Shows a 0–100 loading bar while player, inventory and box cooldown data warm up, then opens the
 * lucky box scene. Each load event adds its share to a counter: item data 30, player resources 20
 * and free-open data 50, so all three must arrive to reach 100. Unlike LoadingUi, the slider comes
 * only from the inspector and Update tests the counter rather than the slider.
 */
using Common.Utilities;
using GameEvent;
using GameEvent.Events.Inventory;
using GameEvent.LuckySummonBox;
using LuckySummon;
using Managers.Inventory;
using PlayerData;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PreloadScene : MonoBehaviour
{
    [SerializeField] private Slider _sliderLoading;

    private int _progressValue;
    private EventDispatcher _eventDispatcher;

    private void Awake()
    {
        // Taken in Awake because OnEnable, which runs next, needs it to subscribe.
        _eventDispatcher = Singleton<EventDispatcher>.Instance;
    }

    void Start()
    {
        _sliderLoading.maxValue = 100;
        _sliderLoading.minValue = 0;
        _sliderLoading.value = 0;
        Singleton<PlayerManager>.Instance.WarmUp();
        Singleton<InventoryManager>.Instance.WarmUp();
        // Called after OnEnable has subscribed, so events raised during these warm-ups are
        // counted.
        Singleton<LuckyBoxColdDownTimeData>.Instance.WarmUp();
    }

    // Update is called once per frame
    void Update()
    {
        // Checks the counter directly; the handlers move the slider along with it.
        if (_progressValue >= 100)
        {
            SceneManager.LoadScene("LuckySSSSS");
            // Resetting the counter stops the load from being requested again on later frames.
            _progressValue = 0;
        }
    }

    private void OnEnable()
    {
        _eventDispatcher.AddListener<ItemDataLoadedEvent>(OnItemDataLoaded);
        _eventDispatcher.AddListener<PlayerResourceLoadedEvent>(OnPLayerResourceLoaded);
        _eventDispatcher.AddListener<FreeOpenDataLoadedEvent>(OnBoxFreeOpenDataLoaded);
    }

    private void OnDisable()
    {
        if (_eventDispatcher != null)
        {
            _eventDispatcher.RemoveListener<ItemDataLoadedEvent>(OnItemDataLoaded);
            _eventDispatcher.RemoveListener<PlayerResourceLoadedEvent>(OnPLayerResourceLoaded);
            _eventDispatcher.RemoveListener<FreeOpenDataLoadedEvent>(OnBoxFreeOpenDataLoaded);
        }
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

    void OnBoxFreeOpenDataLoaded(FreeOpenDataLoadedEvent @event)
    {
        _progressValue += 50;
        _sliderLoading.value = _progressValue;
    }
}
