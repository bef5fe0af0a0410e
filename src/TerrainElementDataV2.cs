/*
 * Defines the element records of terrain data. TerrainElementData is stored with protobuf and
 * edited in the Unity inspector. It holds an object id, types, an AI action, movement values,
 * child elements and a local transform. TerrainElementDataPrefab is a plain copy of its values,
 * and ProptoVector3 carries positions and angles as three floats.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The protobuf member numbers, not the declaration order, identify each field in stored data, so
/// changing a number makes existing data read into the wrong field or not at all.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract]
public class TerrainElementData {
    /// <summary>
    /// 物品ID
    /// </summary>
    [ProtoBuf.ProtoMember(1)]
    [Tooltip("物品ID")]
    public int objectId;
    /// <summary>
    /// 数据类型
    /// </summary>
    [ProtoBuf.ProtoMember(3)]
    [EnumLabel("数据表类型")]
    public BISourceType souceType = BISourceType.Objects;
    /// <summary>
    /// 分类
    /// </summary>
    [ProtoBuf.ProtoMember(2)]
    [EnumLabel("分类")]
    public BITypeV2 type;
    /// <summary>
    /// AI动作
    /// </summary>
    [ProtoBuf.ProtoMember(4)]
    [EnumLabel("AI动作")]
    public BIAIActionType aiActionType;
    /// <summary>
    /// 动态物体移动速度1秒/米
    /// </summary>
    [ProtoBuf.ProtoMember(6)]
    [Range(0.0f,100)]
    [Tooltip("动态物体移动速度1秒/米")]
    public float moveSpeed = 0.1f;
    /// <summary>
    /// 物体逻辑的激活距离/米
    /// </summary>
    [ProtoBuf.ProtoMember(5)]
    [Tooltip("物体逻辑的激活距离/米")]
    public float activityDistance;
    /// <summary>
    /// 附加参数,陷阱下落-等待时间
    /// </summary>
    [ProtoBuf.ProtoMember(7)]
    [Tooltip("附加参数,陷阱下落-等待时间")]
    public float appendParam;
    [HideInInspector]
    [ProtoBuf.ProtoMember(8)]
    public List<TerrainElementData> child = new List<TerrainElementData>();

    [HideInInspector]
    [ProtoBuf.ProtoMember(9)]
    public ProptoVector3 localPosition = new ProptoVector3();
    [HideInInspector]
    [ProtoBuf.ProtoMember(10)]
    public ProptoVector3 localEulerAngles = new ProptoVector3();
    [HideInInspector]
    [ProtoBuf.ProtoMember(11)]
    public ProptoVector3 localScale = new ProptoVector3();

    /// <summary>
    /// This flag has no ProtoMember, so protobuf does not store it; it only switches the editor
    /// gizmos drawn by TerrainElementV2.
    /// </summary>
    [Tooltip("调试线")]
    public bool debugGizmos = true;
    /// <summary>
    /// Copies only the scalar settings; child elements, transform values and debugGizmos are left
    /// as they are.
    /// </summary>
    public void CopyValue(TerrainElementData value) {
        objectId = value.objectId;
        type = value.type;
        souceType = value.souceType;
        activityDistance = value.activityDistance;
        moveSpeed = value.moveSpeed;
        aiActionType = value.aiActionType;
        appendParam = value.appendParam;
    }
}

public class TerrainElementDataPrefab {
    public int objectId;
    public BITypeV2 type;
    public BIAIActionType aiActionType;
    public float activityDistance;
    public float appendParam;
    public int dataOriginId;
    public BISourceType souceType = BISourceType.Objects;
    public float moveSpeed = 0.1f;
    public ProptoVector3 localPosition = new ProptoVector3();
    public ProptoVector3 localEulerAngles = new ProptoVector3();
    private void CopyValue(TerrainElementData value) {
        CopySpeciaValue(value.objectId, value.type, value.souceType, value.aiActionType, value.activityDistance, value.moveSpeed, value.localPosition.ToV3(), value.localEulerAngles.ToV3(), value.localScale.ToV3(),value);
    }
 
    /// <summary>
    /// When value is null, appendParam becomes 0 and dataOriginId keeps its earlier value.
    /// Otherwise dataOriginId takes the source's objectId, and a new prefab object is filled from
    /// each child through CopyValue.
    /// </summary>
    public void CopySpeciaValue(int objectId, BITypeV2 type, BISourceType sourceType,
        BIAIActionType aiActionType, float activityDistance, float moveSpeed,
        Vector3 localPos, Vector3 localAngles, Vector3 localScale, TerrainElementData value=null) {
        this.objectId = objectId;
        this.type = type;
        this.souceType = sourceType;
        this.activityDistance = activityDistance;
        this.moveSpeed = moveSpeed;
        this.localPosition.Copy(localPos);
        this.localEulerAngles.Copy(localAngles);
        this.aiActionType = aiActionType;
        this.appendParam = value != null ? value.appendParam : 0;
        if (value != null) {
            this.dataOriginId = value.objectId;
            for (int k = 0; k < value.child.Count; k++) {
                TerrainElementData k_data = value.child[k];
                TerrainElementDataPrefab k_po = new TerrainElementDataPrefab();
                k_po.CopyValue(k_data);
            }
        }
    }
}

[ProtoBuf.ProtoContract]
public class ProptoVector3 {
    [ProtoBuf.ProtoMember(1)]
    public float x;
    [ProtoBuf.ProtoMember(2)]
    public float y;
    [ProtoBuf.ProtoMember(3)]
    public float z;
    public void Copy(Vector3 v3) {
        this.x = v3.x;
        this.y = v3.y;
        this.z = v3.z;
    }
    public Vector3 ToV3() {
        return new Vector3(this.x,this.y, this.z);
    }
}
