/*
 * Fades this object's meshes in according to how far ahead of the player it is. While the game
 * runs, each frame writes a tint alpha through a MaterialPropertyBlock on each renderer, so the
 * shared materials stay unmodified.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class PlayerDistanceMeshAlpha : DynamicScriptBase
{
    private const string SHADER_TINT_COLOR = "_Color";
    private MeshRenderer[] showMeshRenderers;
    protected override void BindingCompent(DllManager dllManager)
    {
        base.BindingCompent(dllManager);
    }

    protected override void AwakeBase()
    {
        base.AwakeBase();
        showMeshRenderers = _thisTransform.GetComponentsInChildren<MeshRenderer>();
    }

    private Color color = new Color(1, 1, 1, 1);
    private MaterialPropertyBlock propertyBlock = new MaterialPropertyBlock();

    private void OnEnable()
    {
        if (showMeshRenderers != null && GameManager.IsRun())
        {
            for (int i = 0; i < showMeshRenderers.Length; i++)
            {
                var meshRenderer = showMeshRenderers[i];
                // FBX会变成实例对象 所以复原的时候 需要重新计算颜色
                color.a = 1;
                // Restores full opacity on the shared material itself, which every renderer using
                // that material will show.
                meshRenderer.sharedMaterial.SetColor(SHADER_TINT_COLOR, color);
            }
        }
    }

    private void Update()
    {
        if (GameManager.IsRun())
        {
            float playerPosZ = PlayerManager.GetInstance().GetGamePlayerPosZ();
            float taget = playerPosZ + Global.GetConstants().rangeRunObj;
            // Alpha rises from 0 at rangeRunObj ahead of the player to 1 at 100 units beyond that
            // point. With player z 50, range 30 and object z 130, the result is (130 - 80) / 100 =
            // 0.5.
            float offset = (_thisTransform.position.z - taget) / 100f;
            float a = Mathf.Clamp01(offset);
            for (int i = 0; i < showMeshRenderers.Length; i++)
            {
                var meshRenderer = showMeshRenderers[i];
                color.a = a;
                meshRenderer.GetPropertyBlock(propertyBlock);
                propertyBlock.SetColor(SHADER_TINT_COLOR, color);
                meshRenderer.SetPropertyBlock(propertyBlock);
            }
        }
    }
}
