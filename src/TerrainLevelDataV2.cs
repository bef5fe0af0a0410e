/*
 * Protobuf contracts for level data: a level id with terrains keyed by a long id, each terrain
 * holding its id and its list of element records.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class TerrainLevelData {
    [ProtoBuf.ProtoMember(2)]
    public int id;
    [ProtoBuf.ProtoMember(1)]
    public Dictionary<long, TerrainData> terrains = new Dictionary<long, TerrainData>();
}

[ProtoBuf.ProtoContract]
public class TerrainData {
    [ProtoBuf.ProtoMember(2)]
    public long id;
    [ProtoBuf.ProtoMember(1)]
    public List<TerrainElementData> elements = new List<TerrainElementData>();
}
