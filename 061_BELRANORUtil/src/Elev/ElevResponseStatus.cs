/*
 * Plain data holder for one response from the elevator communication module: function code, plate
 * number, elevator number, and source and destination floors, with no behavior of its own.
 */
using System;

namespace BELRANOR.Util.Elev
{
    /// <summary>
    /// 电梯通讯模块返回的响应数据对象
    /// 存在于线程之间交互，所以当在Service中移出后将无法再次被使用。这里标识可序列化。
    /// </summary>
    [Serializable]
    public class ElevResponseStatus
    {
        public string FunctionCode { get; set; }
        public UInt16 PlateNumber { get; set; }
        public byte ElevNumber { get; set; }
        /// <summary>
        /// 乘梯请求的起始楼层编号,从1开始
        /// </summary>
        public short SrcFloor { get; set; }
        /// <summary>
        /// 乘梯请求的目标楼层
        /// </summary>
        public short DestFloor { get; set; }
    }
}
