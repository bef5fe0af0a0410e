/*
 * Terrain object type with no behaviour beyond TerrainObject's own.
 */
using UnityEngine;

public class TerrainAIPoint : TerrainObject
{

}
