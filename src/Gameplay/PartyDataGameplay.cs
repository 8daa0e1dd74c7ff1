using System.Collections.Generic;
using Common.Spawn;
using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// The heroes and creeps of one side, filled before the gameplay scene reads them.
    /// </summary>
    public class PartyDataGameplay : ScriptableObject
    {
        public List<GameObject> listHeroes = new List<GameObject>();
        public List<CreepSpawnData> listCreeps = new List<CreepSpawnData>();

        public void AddHeroes(GameObject heroPrefab)
        {
            listHeroes.Add(heroPrefab);
        }

        public void AddMinion(GameObject minionPrefab, Sprite avatar)
        {
            listCreeps.Add(new CreepSpawnData { prefab = minionPrefab, avatar = avatar });
        }
    }
}
