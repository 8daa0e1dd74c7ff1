using System.Collections.Generic;
using UnityEngine;

namespace MyGame.FenteRia.Scripts.TrashMan
{
    /// <summary>
    /// Makes objects from prefabs, given or loaded from Resources.
    /// </summary>
    public static class TrashMan
    {
        public static GameObject spawn(GameObject prefab)
        {
            return Object.Instantiate(prefab);
        }

        public static GameObject spawn(string path)
        {
            return spawn(Resources.Load<GameObject>(path));
        }

        /// <summary>
        /// Spawns under parent the rows that a list of currentCount lacks to reach needCount;
        /// missingItems holds only the new rows.
        /// </summary>
        public static void AddMissingItemToList<T>(int currentCount, int needCount, GameObject prefab, RectTransform parent, out List<T> missingItems)
        {
            missingItems = new List<T>();
            for (int i = currentCount; i < needCount; i++)
            {
                var item = spawn(prefab);
                item.transform.SetParent(parent, false);
                missingItems.Add(item.GetComponent<T>());
            }
        }
    }
}
