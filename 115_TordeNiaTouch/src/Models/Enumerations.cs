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
        Car=2,
        // the kiosk's route screens (118) name the points T(erminal), D (elevator), X (car) and draw them as the
        // route's begin, middle and end markers
        T=Terminal,
        D=Elevator,
        X=Car,
        Begin=Terminal,
        Mid=Elevator,
        End=Car
    }
}
