using GameEvent.Contracts;
using UnityEngine;

namespace GameEvent
{
    /// <summary>
    /// Asks PanelHolderManager to show or hide Target, with the cover behind it when WithCover;
    /// CoverAlpha runs from 0 to 255.
    /// </summary>
    public class ShowUIWithCoverEvent : IGameEvent
    {
        public ShowUIWithCoverEvent(RectTransform target, bool isShow, bool withCover = true, int coverAlpha = 200)
        {
            Target = target;
            IsShow = isShow;
            WithCover = withCover;
            CoverAlpha = coverAlpha;
        }

        public RectTransform Target { get; }
        public bool IsShow { get; }
        public bool WithCover { get; }
        public int CoverAlpha { get; }
    }
}
