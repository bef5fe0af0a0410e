/*
 * A terrain object that, once activated, waits appendParam seconds (reloaded on each InitData) and
 * then falls along its local -Y axis. Its local y is set to zero once its world y reaches zero.
 */
using UnityEngine;

public class TerrainTrapDropObject : TerrainObject
{
    private float delayTime;

    public TerrainTrapDropObject()
    {
    }

    public override void InitData()
    {
        base.InitData();
        delayTime = data.appendParam;
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }


    protected override void UpdateMove()
    {
        if (isActivity && data.type == BITypeV2.Dynamic)
        {
            // The delay counts down in frame time, while the fall itself uses the game-speed time
            // value.
            delayTime -= Time.deltaTime;
            if (delayTime > 0)
            {
                return;
            }
            float time = TerrainManagerV3.GameSpeedTimeNow;
            if (data.moveSpeed != 0)
            {
                _thisTransform.Translate(0, -data.moveSpeed * time, 0);
                if(_thisTransform.position.y <= 0)
                {
                    _thisTransform.localPosition = new Vector3(_thisTransform.localPosition.x, 0, _thisTransform.localPosition.z);
                }
            }
        }
    }
}
