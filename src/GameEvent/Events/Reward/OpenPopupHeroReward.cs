/*
 * Game event carrying a hero reward to show in a popup: the hero's id, star count and level, which
 * defaults to 1.
 */
using Hero.Data;
using UnityEngine;

namespace GameEvent.Events.Reward
{
    public class OpenPopupHeroReward : GameEvent.Contracts.IGameEvent
    {
        public OpenPopupHeroReward(HeroId heroRewardId, int heroStar, int heroLevel = 1)
        {
            HeroRewardId = heroRewardId;
            HeroStar = heroStar;
            HeroLevel = heroLevel;
        }

        public HeroId HeroRewardId { get; set; }
        public int HeroStar { get; set; }
        public int HeroLevel { get; set; }
    }
}
