using tordenia.os.Custom.RalraVia.Car;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Car
{
    /// <summary>  
    /// 车牌颜色编码返回结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class CarPlateColorCodeResult
    {
        /// <summary>
        /// 车牌颜色编码
        /// </summary>
        [DataMember(Name = "plateColor")]
        public List<BasicCodeModel> PlateColor { get; set; }
    }
}
