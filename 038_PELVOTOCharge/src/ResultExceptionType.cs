/*
 * Integer status codes 201 to 205 carried by ResultException, one for each free-car or
 * repeat-entry case named below.
 */
namespace PELVOTO.Charge
{
    /// <summary>
    /// ResultException 的状态码（与 TwiceCalculate 所用的码一致）
    /// </summary>
    public static class ResultExceptionType
    {
        public const int CarIsFree = 201;
        public const int CarIsFreeOnRepeat = 202;
        public const int CarIsRepeatOnFreeDay = 203;
        public const int CarIsRepeatInH24 = 204;
        public const int StoredCarIsRepeatOnFreeDay = 205;
    }
}
