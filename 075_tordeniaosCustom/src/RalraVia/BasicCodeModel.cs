using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// 基础编码模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class BasicCodeModel
    {
        /// <summary>
        /// 编码
        /// </summary>
        [DataMember(Name = "code")]
        public long Code { get; set; }

        /// <summary>
        /// 码名称
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
    /// <summary>
    /// 卡类型码模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class CardTypeCodeModel : BasicCodeModel
    {
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "note")]
        public string Note { get; set; }
    }

    /// <summary>
    /// 地理信息简要模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class GisModel
    {
        /// <summary>
        /// 经度
        /// </summary>
        [DataMember(Name = "lon")]
        public double Lon { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        [DataMember(Name = "lat")]
        public double Lat { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        [DataMember(Name = "alt")]
        public double Alt { get; set; }

        /// <summary>
        /// gis坐标类型
        /// 具体内容见['gisType']
        /// </summary>
        [DataMember(Name = "gisType")]
        public int GisType { get; set; }
    }

    /// <summary>
    /// 含楼层地理信息模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class GisWithFloorModel : GisModel
    {
        /// <summary>
        /// 楼层
        /// </summary>
        [DataMember(Name = "floor")]
        public int Floor { get; set; }
    }

    /// <summary>
    /// 含坐标系地理信息模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class GisWithFrameOfAxesModel : GisModel
    {
        /// <summary>
        /// 坐标系
        /// </summary>
        [DataMember(Name = "frameOfAxes")]
        public int FrameOfAxes { get; set; }
    }
    
    /// <summary>
    /// 包括楼层与坐标系的地理信息模型
    /// </summary>
    [Serializable]
    [DataContract]
    public class GisWithAllModel : GisWithFloorModel
    {
        /// <summary>
        /// 坐标系
        /// </summary>
        [DataMember(Name = "frameOfAxes")]
        public int FrameOfAxes { get; set; }
    }

    /// <summary>
    /// 获取区域编码返回结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class GetDistrictCodeResult
    {
        /// <summary>
        /// 城市代码
        /// </summary>
        [DataMember(Name = "cityCode")]
        public long CityCode;

        /// <summary>
        /// 区县编码
        /// </summary>
        [DataMember(Name = "district")]
        public List<BasicCodeModel> District { get; set; }
    }
}
