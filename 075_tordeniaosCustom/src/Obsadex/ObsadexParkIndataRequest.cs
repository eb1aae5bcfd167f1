/*
 * Data contract for one entry or exit event together with the lot's current counts. A DataContract
 * serializer writes the DataMember names, not the property names, so renaming a property leaves
 * the wire keys unchanged. Only members marked DataMember are serialized. No value is checked or
 * formatted here, so the prefixes and codes described in the summaries must be applied by whoever
 * fills the object.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Obsadex
{
    [DataContract]
    public class ObsadexParkIndataRequest
    {
        /// <summary>
        /// 入场数目
        /// </summary>
        [DataMember(Name = ("inCount"))]
        public int InCount { get; set; }

        /// <summary>
        /// 出场数目
        /// </summary>
        [DataMember(Name = ("outCount"))]
        public int OutCount { get; set; }

        /// <summary>
        /// 停车场当前实际停车数（前端根据机构段的停车场数据遍历传）
        /// </summary>
        [DataMember(Name = ("nowNumber"))]
        public int NowNumber { get; set; }

        /// <summary>
        /// 车牌号 有汉字则数据中加u前缀  如u沪A00000
        /// </summary>
        [DataMember(Name = ("plateId"))]
        public string PlateId { get; set; }

        /// <summary>
        /// 进场1 出场2
        /// </summary>
        [DataMember(Name = ("inout"))]
        public int Inout { get; set; }

        /// <summary>
        /// 进场/出场入库时间 time字段其实作用是60s内的数据传回去
        /// </summary>
        [DataMember(Name = ("doTime"))]
        public Int64 DoTime { get; set; }

        /// <summary>
        /// 车牌颜色 int类型（0黄1蓝2绿3白4黑5其他6无牌，7黑白）  0；1；2；3；4；5； 使用4为颜色或默认
        /// </summary>
        [DataMember(Name = ("plateColor"))]
        public int PlateColor { get; set; }

        /// <summary>
        /// 通道编号 数据中加u前缀  如u1
        /// </summary>
        [DataMember(Name = ("gate"))]
        public string Gate { get; set; }

        /// <summary>
        /// 图片数据
        /// </summary>
        [DataMember(Name = ("plateImage"))]
        public string PlateImage { get; set; }

    }
}
