/*
 * Reads every hero from the heroes JSON resource once, on construction, and serves lookups by
 * HeroId.
 */
using System;
using System.Collections.Generic;
using Hero.Models;
using UnityEngine;

namespace Hero.Data
{
    /// <summary>
    /// The game's heroes by id, read from Resources/Data/heroes.json.
    /// </summary>
    public class HeroDatabaseManager
    {
        [Serializable]
        private class HeroList
        {
            public List<BaseHero> heroes;
        }

        public HeroDatabaseManager()
        {
            foreach (var hero in JsonUtility.FromJson<HeroList>(Resources.Load<TextAsset>("Data/heroes").text).heroes)
            {
                // A repeated HeroId keeps the hero read last.
                AllHero[hero.HeroId] = hero;
            }
        }

        public Dictionary<HeroId, BaseHero> AllHero { get; } = new Dictionary<HeroId, BaseHero>();

        public BaseHero GetHeroById(HeroId heroId)
        {
            // An id absent from the file throws KeyNotFoundException.
            return AllHero[heroId];
        }
    }
}
