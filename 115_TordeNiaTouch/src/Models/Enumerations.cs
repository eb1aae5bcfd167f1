namespace TordeNia.Touch.Models
{
    public enum EnumMapDirection
    {
        Up = 0,
        Down
    }

    /// <summary>
    /// 地图索引
    /// </summary>
    public enum EnumMapIndex
    {
        First = 0,
        Second,
        Third
    }

    /// <summary>
    /// Explicit values keep int casts stable if the members are reordered.
    /// </summary>
    public enum EnumPointType:int
    {
        Terminal=0,
        Elevator=1,
        Car=2
    }
}
