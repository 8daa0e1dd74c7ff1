using Common.Utilities;
using CraftSystem.Manager;
using CraftSystem.Models;
using Hero.Manager;
using Hero.Models;
using PlayerData;
using UnityEngine;
using UnityEngine.UI;

namespace CraftSystem.Ui_Controler
{
    /// <summary>
    /// One hero recipe row: the hero, its star and what it costs, and a button that is on while the
    /// hero is lacking and the cost is at hand.
    /// </summary>
    public class ReceiptHeroUpgradeUi : MonoBehaviour
    {
        #region Serialize
        [SerializeField] private Text _txtReceipt;
        [SerializeField] private Button _btnUpgrade;
        #endregion

        public BaseHero Hero { get; set; }
        public HeroReceipt Receipt { get; set; }
        public bool Active { get { return gameObject.activeSelf; } set { gameObject.SetActive(value); } }

        private void Start()
        {
            _btnUpgrade.onClick.AddListener(() => Singleton<CraftSystemManager>.Instance.CraftHero(Receipt));
        }

        public void RefreshUi()
        {
            _txtReceipt.text = $"{Hero.name} {Hero.HeroStar}* - {ReceiptItemUi.CostText(Receipt.gold, Receipt.materials)}";
            int gold = Singleton<PlayerManager>.Instance.GetValue(PlayerResourceType.Gold);
            _btnUpgrade.interactable = !Singleton<HeroManager>.Instance.IsContainHero(Hero.HeroId)
                && Singleton<CraftSystemManager>.Instance.IsEnough(gold, Receipt.gold, Receipt.materials);
        }
    }
}
