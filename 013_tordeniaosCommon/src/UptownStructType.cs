namespace tordenia.os.Common
{
    /// <summary>
    /// The level (CID) of a Pub_UptownStruct row, as the RalraVia village sync (017) names them: 1 the village (the tree's
    /// root), 2 a building (BuildingModel), 3 a floor (FloorModel), 5 a room (RoomModel).
    /// </summary>
    public enum UptownStructType
    {
        Village = 1,
        Building = 2,
        Floor = 3,
        Room = 5
    }
}
