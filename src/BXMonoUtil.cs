/*
 * Static Unity helpers that get or add components, snap a child onto its parent, toggle collision
 * between named layers, swap two variables, set the main camera's culling mask from layer numbers,
 * and copy an IList. The mask setters build their bits through MakeMask.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public static class BXMonoUtil
{
	//
	// GameObject扩展方法
	//
 	public static T GetOrAddComponent<T>(Transform target) where T : Component
	{
		// This is a plain static overload that forwards to the GameObject extension method.
		return GetOrAddComponent<T> (target.gameObject);
	}
		
	public static T GetOrAddComponent<T>(this GameObject target) where T : Component
	{
		T t = target.GetComponent<T>();
		// Unity's overloaded null check lets an existing component be reused and a missing one be
		// added.
		if (t == null)
		{
			t = target.AddComponent<T>();
		}
		
		return t;
	}

    /// <summary>
    /// 设置GameObject做为child的父对象。需要注意的是，此方法会重置child的localpos使其与parent自身一致。
    /// </summary>
    /// <param name="child"></param>
    /// <param name="parent"></param>
    public static void SetChildIdentityDontChangeLayer(GameObject parent, GameObject child)
    {
        // Setting parent keeps the world position, so the three local resets that follow are what
        // place the child at the parent's origin. The child's layer is not touched.
        child.transform.parent = parent.transform;
        child.transform.localPosition = Vector3.zero;
        child.transform.localRotation = Quaternion.identity;
        child.transform.localScale = Vector3.one;
    }

    //
    //物理碰撞系统封装
    //        
    public static void IgnoreLayerCollision(string layerName1, string layerName2, bool isIgnore)
    {
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer(layerName1), LayerMask.NameToLayer(layerName2), isIgnore);
    }

    //
    // 对象相关工具方法
    //
    // 交换对象
    public static void SwapObject<T>(ref T o1, ref T o2)
    {
        T temp = o1;
        o1 = o2;
        o2 = temp;
    }

    //
    //  Layer和Laye对象相关
    //    
    public static void SetCameraLayerOnlyIncluding(params int[] layers)
    {
        Camera.main.cullingMask = MakeMask(layers);
    }

    public static void SetCameraLayerEverythingBut(params int[] layers)
    {
        // Layers 0 and 5 give mask 33, and inverting it renders every layer except those two.
        Camera.main.cullingMask = ~(MakeMask(layers));
    }

    public static void SetCameraLayerEverything()
    {
        // -1 has every bit set, so every layer is rendered.
        Camera.main.cullingMask = -1;
    }
    public static void SetCameraLayerBack(int layerCode)
    {
        Camera.main.cullingMask = layerCode;
    }

    // 根据layer生成对相应layer是否渲染的标志位
    private static int MakeMask(params int[] layers)
    {
        int mask = 0;
        foreach (int i in layers)
        {
            mask |= 1 << i;
        }
        return mask;
    }

    // 把IList转换为List
    public static List<T> IListToList<T>(IList<T> list)
    {
        T[] arr = new T[list.Count];
        list.CopyTo(arr, 0);
        return new List<T>(arr);
    }
}
