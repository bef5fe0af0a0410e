/*
 * Terrain object subtype that adds no behaviour of its own to TerrainObject.
 */
using UnityEngine;
public class TerrainPropGroup : TerrainObject
{ 
    public TerrainPropGroup()
    {

    }
}
