/*
 * Owns the single EnemyController instance and forwards game events to it. CreateToMemory must run
 * first as a coroutine: it loads the prefab, instantiates it at z -10000, and hides it. The
 * enemy_rush_out and enemy_run notifications then show it and start its AI. ReleaseGame and
 * CreateGameNPC park it back off-screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : SingletonManagerBase<EnemyManager>
{
    private const string NOTIF_ANI_ENEMY_RUSH_OUT = "enemy_rush_out";
    private const string NOTIF_ANI_ENEMY_RUN = "enemy_run";
    private const int ENEMY_NPC = 1;
    /// <summary>
    /// Static, so the loaded prefab reference is shared across instances.
    /// </summary>
    private static GameObject _enemyMemory = null;
    private EnemyController curEnemy = null;

    protected override void Awake()
    {
        base.Awake();

        NotificationCenter.DefaultCenter().AddObserver(this, enemy_rush_out, NOTIF_ANI_ENEMY_RUSH_OUT);
        NotificationCenter.DefaultCenter().AddObserver(this, enemy_run, NOTIF_ANI_ENEMY_RUN);
    }

    public IEnumerator CreateToMemory()
    {
        _enemyMemory = SingletonManagerBase<ResPrefabManager>.GetInstance().GetToMemory(ENEMY_NPC);
        ResPrefabId rePrefab = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(_enemyMemory, ENEMY_NPC, new Vector3(0, 0, -10000), Quaternion.identity);

        curEnemy = BXMonoUtil.GetOrAddComponent<EnemyController>(rePrefab.obj);
        curEnemy.gameObject.SetActive(false);
        // Yields one frame. Only ReleaseGame and GetEnemyPos check curEnemy for null, so the other
        // methods need this coroutine to have run.
        yield return 0;
    }

    public void CreateGameNPC()
    {
        curEnemy.transform.position = new Vector3(0, 0, -10000);
        curEnemy.gameObject.SetActive(false);
    }

    public void ReleaseGame()
    {
        if (curEnemy != null)
        {
            curEnemy.transform.position = new Vector3(0, 0, -10000);
            curEnemy.gameObject.SetActive(false);
        }
    }

    public Vector3 GetEnemyPos()
    {
        if (curEnemy == null)
        {
            return Vector3.zero;
        }
        return curEnemy.transform.position;
    }

    //战斗开始，敌人强制到矫正
    public void SetInHitEnemyMoveCenter()
    {
        curEnemy.SetInHitEnemyMoveCenter();
    }

    //战斗结束，恢复到AI
    public void SetOutHitEnemy()
    {
        curEnemy.SetOutHitEnemy();
    }

    #region OMG
    //敌人冲出来
    void enemy_rush_out(Notification notif)
    {
        // Activated before StartShow, so the controller's Update begins running in the start-show
        // state.
        curEnemy.gameObject.SetActive(true);
        curEnemy.StartShow();
    }

    public void enemy_run(Notification notif)
    {
        curEnemy.StartAI();
    }

    #endregion

}
