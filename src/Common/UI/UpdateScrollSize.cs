using MyGame.FenteRia.Scripts.Resource;
using UnityEngine;

namespace Common.UI
{
    /// <summary>
    /// Sizes the content of a vertical scroll list to its active rows.
    /// </summary>
    public class UpdateScrollSize : MonoBehaviour
    {
        /// <summary>
        /// The height becomes the sum of the active children's heights; resetPosition puts the
        /// content back at the top.
        /// </summary>
        public void UpdateSizeVerticalLayout(bool resetPosition = false)
        {
            var content = transform.rectTransform();
            float height = 0;
            for (int i = 0; i < content.childCount; i++)
            {
                var child = content.GetChild(i);
                if (child.gameObject.activeSelf) height += child.rectTransform().sizeDelta.y;
            }
            content.sizeDelta = new Vector2(content.sizeDelta.x, height);
            if (resetPosition) content.anchoredPosition = new Vector2(content.anchoredPosition.x, 0);
        }
    }
}
