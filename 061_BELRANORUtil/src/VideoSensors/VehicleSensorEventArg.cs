/*
 * Event arguments carrying one value of any type in Tag, set by the constructor and replaceable
 * later through the public setter.
 */
using System;

namespace BELRANOR.Util.VideoSensors
{
    /// <summary>
    /// 一个事件参数类，里面包含一个用来传递用户自定义数据的泛型类型成员
    /// </summary>
    /// <typeparam name="TData"></typeparam>
    public class VehicleSensorEventArg<TData> : EventArgs
    {
        public TData Tag { get; set; }
        public VehicleSensorEventArg(TData tagData)
        {
            this.Tag = tagData;
        }
    }
}
