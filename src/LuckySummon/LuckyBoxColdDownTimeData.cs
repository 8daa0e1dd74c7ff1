using System;
using GameEvent;
using GameEvent.LuckySummonBox;
using UnityEngine;

namespace LuckySummon
{
    /// <summary>
    /// When the free lucky box was last opened, saved in PlayerPrefs as UTC ticks.
    /// </summary>
    public class LuckyBoxColdDownTimeData
    {
        private const string LastFreeOpenKey = "LastFreeOpenTime";

        public DateTime LastFreeOpenTime { get; private set; }

        public void WarmUp()
        {
            long.TryParse(PlayerPrefs.GetString(LastFreeOpenKey), out var ticks);
            LastFreeOpenTime = new DateTime(ticks, DateTimeKind.Utc);
            EventDispatcherPortal.Dispatch(new FreeOpenDataLoadedEvent());
        }
    }
}
