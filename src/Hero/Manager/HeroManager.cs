/*
 * Loads the owned heroes from PlayerPrefs in Warmup and records new ones in AddHero; IsContainHero
 * answers from memory only.
 */
using System;
using System.Collections.Generic;
using GameEvent;
using GameEvent.Events.Hero;
using Hero.Data;
using UnityEngine;

namespace Hero.Manager
{
    /// <summary>
    /// The heroes the player owns; an owned hero is saved in PlayerPrefs as 1 under "Hero_" and its
    /// HeroId.
    /// </summary>
    public class HeroManager
    {
        private const string HeroKeyPrefix = "Hero_";
        private readonly HashSet<HeroId> _ownedHeroes = new HashSet<HeroId>();

        public void Warmup()
        {
            _ownedHeroes.Clear();
            // Every HeroId value is checked; a missing key reads as 0, so that hero counts as not
            // owned.
            foreach (HeroId heroId in Enum.GetValues(typeof(HeroId)))
            {
                if (PlayerPrefs.GetInt(HeroKeyPrefix + heroId) == 1) _ownedHeroes.Add(heroId);
            }
            EventDispatcherPortal.Dispatch(new HeroDataLoadedEvent());
        }

        public bool IsContainHero(HeroId heroId)
        {
            return _ownedHeroes.Contains(heroId);
        }

        public void AddHero(HeroId heroId)
        {
            // The set ignores duplicates, so adding an owned hero again changes nothing in memory.
            _ownedHeroes.Add(heroId);
            PlayerPrefs.SetInt(HeroKeyPrefix + heroId, 1);
        }
    }
}
