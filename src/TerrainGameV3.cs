/*
 * Keeps a rolling strip of terrain segments ahead of the player. A new game has the terrain
 * manager build the level data and three opening segments. After that, each Update or FixedUpdate
 * call (whichever Constant.isUseFixedUpdate selects) releases the oldest shown segment once the
 * player nears it, and adds one when the newest segment is not far enough ahead. The class also
 * holds the speed values for normal and flying play, which other code reads through flyAddSpeed
 * and speedUpMultiple.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class TerrainGameV3 : MonoBehaviour
{

    TerrainManagerV3 manager;

    public const float SPEEDUPNORMALMULTIPLE = 2.5f;
    public const float SPEEDUPFLYMULTIPLE = 1f;

    public float FLY_ADD_SPEED = 20;
    // Use this for initialization
    void Awake()
    {
        manager = SingletonManagerBase<TerrainManagerV3>.GetInstance();
    }

    public float flyAddSpeed = 0;
    public float speedUpMultiple;

    public void CreateNewGame(int levelId)
    {
        flyAddSpeed = 0;
        manager.CreateTerrainData(levelId);
        speedUpMultiple = SPEEDUPNORMALMULTIPLE;
        CreateFirstTerrain();
    }
    private void CreateFirstTerrain()
    {
        for (int i = 0; i < 3; i++)
        {
            manager.AddNewTerrain(true, 0);
        }
    }

    public void StartFlyAddSpeed()
    {
        flyAddSpeed = FLY_ADD_SPEED;
        speedUpMultiple = SPEEDUPFLYMULTIPLE;
    }

    /// <summary>
    /// The extra flying speed stops at once, but the multiple keeps the flying value for one more
    /// second before DelayEndFlyMultiple restores the normal 2.5.
    /// </summary>
    public void EndFlyAddSpeed()
    {
        flyAddSpeed = 0;
        speedUpMultiple = SPEEDUPFLYMULTIPLE;
        StartCoroutine(DelayEndFlyMultiple());
    }

    IEnumerator DelayEndFlyMultiple()
    {
        yield return new WaitForSeconds(1f);
        speedUpMultiple = SPEEDUPNORMALMULTIPLE;
    }

    void Update()
    {
        if (!GameManager.IsRun())
        {
            return;
        }
        if (!Constant.isUseFixedUpdate)
        {
            RollTerrain();
        }
    }

    float lastFixedUpdateTime = 0;
    void FixedUpdate()
    {
        if (!GameManager.IsRun())
        {
            return;
        }
        if (Constant.isUseFixedUpdate)
        {
            RollTerrain();
        }
    }

    void RollTerrain()
    {
        if (TerrainManagerV3.IsCreateSpecial)
        {
            return;
        }
        if (TerrainManagerV3.IsNotRoll)//处理暂停bug
        {
            return;
        }
        // At least two entries are needed so that the newest segment found below is never the one
        // dequeued in the same pass.
        if (manager.ShowTerrains.Count < 2)
        {
            Debug.LogError("地形逻辑错误!!!");
            return;
        }
        TerrainManagerV3.ShowTerrain firstTerrain = null;
        // ShowTerrains is a queue, so this loop leaves the most recently added segment in
        // firstTerrain, while Peek gives the oldest.
        foreach (TerrainManagerV3.ShowTerrain item in manager.ShowTerrains)
        {
            firstTerrain = item;
        }
        TerrainManagerV3.ShowTerrain endShowTerrain = manager.ShowTerrains.Peek();

        float gamePlayPosz = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        float releaseZ = gamePlayPosz + TerrainManagerV3.releaseTerrainDistance;

        if (endShowTerrain.terrain.transform.position.z <= releaseZ)
        {
            manager.AddReleaseTerrainList(endShowTerrain);
            manager.ShowTerrains.Dequeue();
        }

        float newPosZ = gamePlayPosz + TerrainManagerV3.newTerrainDistance;
        // At most one segment is released and one added per call. Example: player at 1000 with
        // newTerrainDistance 300 gives newPosZ 1300, so a segment is added while the newest sits
        // below 1204.
        if (firstTerrain != null && firstTerrain.terrain.transform.position.z < newPosZ - 96f)
        {
            manager.AddNewTerrain(false, 0);
        }
    }
}
