/*
 * Builds the ally and enemy parties from the panel's toggles and starts a battle. StartBattle
 * empties both shared party data objects, adds one entry per checked toggle to each side, then
 * loads the Gameplay scene, so the parties are filled before that load. Both sides draw on the
 * same prefab and avatar fields, so one unit type can appear on each team.
 */
using Common.Spawn;
using Gameplay;
using GameEvent;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SetUpTeamPanelManager : MonoBehaviour
{
    public PartyDataGameplay partyAllyData;
    public PartyDataGameplay partyEnemyData;

    [Header("Hero Prefabs")]
    public GameObject svenPrefab;
    public GameObject pudgePrefab;
    public GameObject juggerPrefab;
    public GameObject drowRangerPrefab;
    public GameObject minionArcherPrefab;
    public GameObject minionSwordPrefab;
    public Sprite archerAvatar;
    public Sprite swordAvatar;


    [Header("Ally")]
    public Toggle allySven;
    public Toggle allyDrow;
    public Toggle allyJugger;
    public Toggle allyPudge;
    public Toggle allyMinionSword;
    public Toggle allyMinionArcher;

    [Header("Enemy")]
    public Toggle enemySven;
    public Toggle enemyDrow;
    public Toggle enemyJugger;
    public Toggle enemyPudge;
    public Toggle enemyMinionSword;
    public Toggle enemyMinionArcher;
    
    
    public void StartBattle()
    {
        // Emptying first keeps picks from an earlier battle from piling up when the panel is used
        // again.
        ClearPartyData();
       SetUpAlly();
       SetUpEnemy();
        SceneManager.LoadScene("Gameplay");
    }

    private void ClearPartyData()
    {
        partyAllyData.listHeroes.Clear();
        partyAllyData.listCreeps.Clear();
        partyEnemyData.listCreeps.Clear();
        partyEnemyData.listHeroes.Clear();
    }

    /// <summary>
    /// Heroes go in through AddHeroes with only a prefab, minions through AddMinion with a prefab
    /// and avatar sprite; each checked toggle makes one call, in the order written here.
    /// </summary>
    private void SetUpAlly()
    {
       if(allySven.isOn)
       {
           partyAllyData.AddHeroes(svenPrefab);
       }

       if (allyDrow.isOn)
       {
           partyAllyData.AddHeroes(drowRangerPrefab);
       }

       if (allyJugger.isOn)
       {
           partyAllyData.AddHeroes(juggerPrefab);
       }

       if (allyPudge.isOn)
       {
           partyAllyData.AddHeroes(pudgePrefab);
       }
       
       if(allyMinionArcher.isOn)
       {
          partyAllyData.AddMinion(minionArcherPrefab, archerAvatar);
       }

       if (allyMinionSword.isOn)
       {
           partyAllyData.AddMinion(minionSwordPrefab, swordAvatar);
       }
    }

    /// <summary>
    /// Mirrors SetUpAlly against the enemy toggles and enemy party data.
    /// </summary>
    private void SetUpEnemy()
    {
        if(enemySven.isOn)
        {
            partyEnemyData.AddHeroes(svenPrefab);
        }

        if (enemyDrow.isOn)
        {
            partyEnemyData.AddHeroes(drowRangerPrefab);
        }

        if (enemyJugger.isOn)
        {
            partyEnemyData.AddHeroes(juggerPrefab);
        }

        if (enemyPudge.isOn)
        {
            partyEnemyData.AddHeroes(pudgePrefab);
        }
       
        if(enemyMinionArcher.isOn)
        {
           partyEnemyData.AddMinion(minionArcherPrefab, archerAvatar);
        }

        if (enemyMinionSword.isOn)
        {
            partyEnemyData.AddMinion(minionSwordPrefab, swordAvatar);
        }
    }

    public void ClosePanel()
    {
        // Raises the cover UI event for this panel's own RectTransform, with fixed flag and value
        // arguments.
        EventDispatcherPortal.Dispatch(new ShowUIWithCoverEvent(GetComponent<RectTransform>(), false, true, 230));
    }
}
