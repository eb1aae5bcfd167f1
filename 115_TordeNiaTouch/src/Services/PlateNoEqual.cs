using System.Collections.Generic;

namespace TordeNia.Touch.Services
{
    /// <summary>
    /// Grouping key for a plate number: two keys are equal when their plate values are equal.
    /// </summary>
    public class PlateNoEqual<T>
    {
        public T PlateNo { get; private set; }

        public PlateNoEqual(T plateNo)
        {
            PlateNo = plateNo;
        }

        public override bool Equals(object obj)
        {
            var other = obj as PlateNoEqual<T>;
            return other != null && EqualityComparer<T>.Default.Equals(PlateNo, other.PlateNo);
        }

        public override int GetHashCode()
        {
            return PlateNo == null ? 0 : EqualityComparer<T>.Default.GetHashCode(PlateNo);
        }
    }
}
