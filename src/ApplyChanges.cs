/// <summary>
/// Three scopes named Terrain, TerrainArea and AllTerrainAreas, numbered 0 to 2.
/// </summary>
public enum ApplyChanges
{
    Terrain = 0,
    TerrainArea = 1,
    AllTerrainAreas = 2,
}
