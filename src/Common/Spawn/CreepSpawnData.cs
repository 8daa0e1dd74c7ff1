using System;
using UnityEngine;

namespace Common.Spawn
{
    /// <summary>
    /// A creep of a party: what spawns and the avatar that shows it.
    /// </summary>
    [Serializable]
    public class CreepSpawnData
    {
        public GameObject prefab;
        public Sprite avatar;
    }
}
