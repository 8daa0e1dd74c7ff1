/*
 * Displays a hero's name and star when Hero is set, and hides itself through ShowUIWithCoverEvent
 * when closed.
 */
using GameEvent;
using Hero.Models;
using MyGame.FenteRia.Scripts.Resource;
using UnityEngine;
using UnityEngine.UI;

namespace LuckySummon.Ui
{
    /// <summary>
    /// Shows a hero the player has just got; setting Hero redraws it.
    /// </summary>
    public class PopupShowHero : MonoBehaviour
    {
        #region Serialize
        [SerializeField] private Text _txtHero;
        [SerializeField] private Button _btnClose;
        #endregion

        private BaseHero _hero;

        public BaseHero Hero
        {
            get { return _hero; }
            set
            {
                _hero = value;
                // A null hero throws here, since its fields are read directly.
                _txtHero.text = $"{_hero.name} {_hero.HeroStar}*";
            }
        }

        private void Start()
        {
            _btnClose.onClick.AddListener(OnBtnCloseClicked);
        }

        private void OnBtnCloseClicked()
        {
            // The event's defaults make PanelHolderManager hide the cover too; the last hero stays
            // set.
            EventDispatcherPortal.Dispatch(new ShowUIWithCoverEvent(transform.rectTransform(), false));
        }
    }
}
