using System;
using System.Collections.Generic;
using GameEvent;
using UnityEngine;

namespace PlayerData
{
    /// <summary>
    /// The player's resources, saved in PlayerPrefs under each PlayerResourceType's name.
    /// </summary>
    public class PlayerManager
    {
        private readonly Dictionary<PlayerResourceType, int> _resources = new Dictionary<PlayerResourceType, int>();

        public void WarmUp()
        {
            foreach (PlayerResourceType type in Enum.GetValues(typeof(PlayerResourceType)))
            {
                _resources[type] = PlayerPrefs.GetInt(type.ToString());
            }
            EventDispatcherPortal.Dispatch(new PlayerResourceLoadedEvent());
        }

        public int GetValue(PlayerResourceType type)
        {
            return _resources.TryGetValue(type, out var value) ? value : 0;
        }

        /// <summary>
        /// Adds amount, or spends it when negative, and saves the new value.
        /// </summary>
        public void AddValue(PlayerResourceType type, int amount)
        {
            _resources[type] = GetValue(type) + amount;
            PlayerPrefs.SetInt(type.ToString(), _resources[type]);
        }
    }
}
