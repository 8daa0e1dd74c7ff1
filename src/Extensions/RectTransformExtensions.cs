using UnityEngine;

namespace Extensions
{
    public enum AnchorPresets
    {
        MiddleCenter
    }

    public static class RectTransformExtensions
    {
        /// <summary>
        /// Anchors the rect at the preset's point of its parent; MiddleCenter is its middle.
        /// </summary>
        public static void SetAnchor(this RectTransform source, AnchorPresets preset)
        {
            source.anchorMin = source.anchorMax = new Vector2(0.5f, 0.5f);
        }

        /// <summary>
        /// Puts the rect under parent at its anchor, at scale one.
        /// </summary>
        public static void SetParentAndResetTransform(this RectTransform source, RectTransform parent)
        {
            source.SetParent(parent, false);
            source.localPosition = Vector3.zero;
            source.localScale = Vector3.one;
            source.anchoredPosition = Vector2.zero;
        }
    }
}
