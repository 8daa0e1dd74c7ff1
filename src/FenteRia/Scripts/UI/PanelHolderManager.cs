using Common.Utilities;
using GameEvent;
using UnityEngine;
using UnityEngine.UI;

namespace FenteRia.Scripts.UI
{
    /// <summary>
    /// Shows and hides panels for ShowUIWithCoverEvent, keeping its one cover just behind the panel
    /// it shows.
    /// </summary>
    public class PanelHolderManager : MonoBehaviour
    {
        #region Serialize
        [SerializeField] private Image _cover;
        [SerializeField] private GameObject[] _panels;
        #endregion

        public static PanelHolderManager Instance { get; private set; }

        #region Life Cycle
        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {
            Singleton<EventDispatcher>.Instance.AddListener<ShowUIWithCoverEvent>(OnShowUIWithCover);
        }

        private void OnDisable()
        {
            Singleton<EventDispatcher>.Instance.RemoveListener<ShowUIWithCoverEvent>(OnShowUIWithCover);
        }
        #endregion

        public void ClosePanel(GamePanel panel)
        {
            _panels[(int)panel].SetActive(false);
        }

        private void OnShowUIWithCover(ShowUIWithCoverEvent @event)
        {
            @event.Target.gameObject.SetActive(@event.IsShow);
            if (!@event.WithCover) return;
            _cover.gameObject.SetActive(@event.IsShow);
            if (!@event.IsShow) return;
            // Reparenting makes the cover the last child, so the target's index is read after it.
            _cover.transform.SetParent(@event.Target.parent, false);
            _cover.transform.SetSiblingIndex(@event.Target.GetSiblingIndex());
            _cover.color = new Color(0, 0, 0, @event.CoverAlpha / 255f);
        }
    }
}
