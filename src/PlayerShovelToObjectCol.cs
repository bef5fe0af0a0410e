/*
 * Lifts a shovel collider 4 units while the global shovel flag is set. After the flag clears, it
 * keeps the collider disabled for 0.5 seconds, then re-enables it only if the terrain object two
 * levels up allows its box collider.
 */
using UnityEngine;
/// <summary>
/// 角色铲子对物体碰撞体控制
/// </summary>
public class PlayerShovelToObjectCol : DynamicScriptBase
{
    private Vector3 _initLocalPos;
    private Vector3 _shovelLocalPos;

    private float time;

    BoxCollider _collider;
    TerrainObject _terrainObj;

    protected override void BindingCompent(DllManager dllManager)
    {
        base.BindingCompent(dllManager);

        _collider = _thisTransform.GetComponent<BoxCollider>();
        // Assumes the TerrainObject sits on the grandparent.
        _terrainObj = _thisTransform.parent.parent.gameObject.GetComponent<TerrainObject>();

    }

    protected override void AwakeBase()
    {
        base.AwakeBase();
        _initLocalPos = _thisTransform.transform.localPosition;

        _shovelLocalPos = new Vector3(_initLocalPos.x,_initLocalPos.y + 4,_initLocalPos.z);
    }

    void Update()
    {
        if (Constant.isPlayerShovel)
        {
            _thisTransform.transform.localPosition = _shovelLocalPos;

            // Refreshed every frame while shovelling, so the 0.5 second countdown starts only
            // after the flag clears.
            time = 0.5f;

        }
        else
        {
            time -= Time.deltaTime;

            if (_collider != null)
            {
                if (time > 0 && _collider.enabled)
                {
                    _collider.enabled = false;
                }
                if (time <= 0 && !_collider.enabled && _terrainObj.IsShowBoxCollider)
                {
                    _collider.enabled = true;
                }
                
            }

            _thisTransform.transform.localPosition = _initLocalPos;
        }
    }
}
