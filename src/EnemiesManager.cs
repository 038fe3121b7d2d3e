/*
 * Spreads EnemyAI ticking across frames. Each pass of the myUpdate coroutine walks up to
 * enemyBudget entries of AllEnemies from the persistent cursor enemyIndex. It queues those within
 * EnemyAI.ActiveRange of the player, or every walked entry while the cutscene is not over. Ticking
 * then ticks that queue plus any overrideUpdateOrder enemies not already in it. myUpdate waits for
 * Ticking and then starts itself again, so the cursor carries over between passes. The class also
 * holds a static instance and gathers chase-capable enemies into EnemiesAvailableToChase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemiesManager : MonoBehaviour
{
    public List<EnemyAI> EnemiesAvailableToChase = new List<EnemyAI>();
    public bool showBehaviours;
    public bool resetAll;
    public bool universalAlert;
    public bool everyoneWhoCanChase;
    public bool patrolsOnly;
    public Transform debugPOI;
    public List<EnemyAI> EnemiesOnPatrol = new List<EnemyAI>();
    public int enemyBudget = 5;
    WaitForEndOfFrame endFrame;
    [HideInInspector]
    public List<EnemyAI> AllEnemies = new List<EnemyAI>();
    public List<EnemyAI> overrideUpdateOrder = new List<EnemyAI>();

    public static EnemiesManager instance;

    public List<EnemyAI> toTick = new List<EnemyAI>();

    public int enemyIndex = 0;

    void Start()
    {
        endFrame = new WaitForEndOfFrame();
        StartCoroutine("myUpdate");
    }

    IEnumerator myUpdate()
    {

        toTick.Clear();
        // Reaching the end of the list resets the cursor and ends the pass early. For example,
        // with 12 enemies and a budget of 5, the passes cover entries 0–4, 5–9 and then 10–11, and
        // the next pass starts again at 0.
        for (int i = 0; i < enemyBudget; i++)
        {
            if (enemyIndex < AllEnemies.Count)
            {
                if (Vector3.Distance(AllEnemies[enemyIndex].transform.position, FPSPlayer.Instance.transform.position) < EnemyAI.ActiveRange || !TempGameManager.CutsceneOver)
                {
                    toTick.Add(AllEnemies[enemyIndex]);
                }
                enemyIndex++;

            }
            else
            {
                enemyIndex = 0;
                break;
            }
        }

        yield return StartCoroutine(Ticking());

        // Ticking yields once before it finishes, so each pass takes at least one frame before the
        // next pass begins.
        StartCoroutine(myUpdate());
    }

    IEnumerator Ticking()
    {
        for (int i = 0; i < toTick.Count; i++)
        {
            toTick[i].Tick();
        }

        // Override enemies are ticked on every pass regardless of range or cursor position. The
        // Contains check keeps them from ticking twice in a pass when they are already queued.
        for(int i = 0; i < overrideUpdateOrder.Count; i++)
        {
            if(!toTick.Contains(overrideUpdateOrder[i]))
            {
                overrideUpdateOrder[i].Tick();
            }
        }

        yield return null;
    }

    public void UpdateListOfChaseEnemies()
    {
        if (AllEnemies.Count > 0)
        {
            for (int i = 0; i < AllEnemies.Count; i++)
            {
                // This method only adds enemies whose canChase is set and that are not already
                // listed. Entries are never removed here.
                if (AllEnemies[i].GetComponent<EnemyAI>().canChase)
                {
                    if (!EnemiesAvailableToChase.Contains(AllEnemies[i]))
                    {
                        EnemiesAvailableToChase.Add(AllEnemies[i]);
                    }
                }
            }
        }
    }

    public static EnemiesManager GetInstance()
    {
        // If no instance is set, a new GameObject named "Enemy Manager" is created with this
        // component attached, and that component is returned.
        if (instance == null)
        {
            GameObject enemyManager = new GameObject();
            enemyManager.name = "Enemy Manager";
            enemyManager.AddComponent<EnemiesManager>();
            instance = enemyManager.GetComponent<EnemiesManager>();
        }

        return instance;
    }

    void Awake()
    {
        // Each manager that awakens overwrites instance, so the most recently awakened one becomes
        // the static instance.
        instance = this;
    }
}
