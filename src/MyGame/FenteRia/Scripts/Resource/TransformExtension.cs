using UnityEngine;

namespace MyGame.FenteRia.Scripts.Resource
{
    public static class TransformExtension
    {
        /// <summary>
        /// The transform as the RectTransform that every UI object has.
        /// </summary>
        public static RectTransform rectTransform(this Transform transform)
        {
            return (RectTransform)transform;
        }
    }
}
