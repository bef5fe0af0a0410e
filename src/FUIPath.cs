/*
 * Folder prefix for interface prefab resources, the same prefix FUIManager builds paths with.
 */
using UnityEngine;

public class FUIPath 
{
   public const string UIPrefabPath = "UIInterface/";
}
