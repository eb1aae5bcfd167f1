using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Berth
{
    /// <summary>
    /// 返回消息实体
    /// </summary>
    [DataContract]
    public class FindCarRouting : ResultData
    {
        /// <summary>
        /// Without a Name on DataMember, the JSON keys are the property names as spelled, for
        /// example "MapNo1". Every field is a string, including widths and heights, so they are
        /// sent as JSON strings.
        /// </summary>
        [DataMember]
        public string InDate { get; set; }//入场时间

        [DataMember]
        public string CarImage { get; set; }//车辆图片base64编码
        [DataMember]
        public string Type { get; set; }// 寻车类型 1 : 二维码形式 2: 偏移量形式
        /// <summary>
        /// Slots 1, 2 and 3 share one layout and differ only by the numeric suffix, so a change to
        /// one slot's fields should be repeated for the other two.
        /// </summary>
        [DataMember]
        public string MapNo1 { get; set; }// 区域编号(<=2位，DD) 01    定位地图(必须为片区地图)1
        [DataMember]
        public string Path1 { get; set; }//地图路径                string   200  1
        [DataMember]
        public string PathDesc1 { get; set; }//二维码描述信息        string   <=64内容不区分字母大小写且不支持中文，1
        [DataMember]
        public string PageDesc1 { get; set; }//文字提示信息          string   <=200 此处 通知到停车场的文字指引（JSON）1
        [DataMember]
        public string Width1 { get; set; }//地图在查找车辆界面的最大宽度  number
        [DataMember]
        public string Height1 { get; set; }//地图在查找车辆界面的最大高度 number 
        [DataMember]
        public string MapNo2 { get; set; }// 区域编号(<=2位，DD) 02      定位地图(必须为片区地图)2
        [DataMember]
        public string Path2 { get; set; }//地图路径                string   200  2
        [DataMember]
        public string PathDesc2 { get; set; }//二维码描述信息        string   <=64内容不区分字母大小写且不支持中文，2
        [DataMember]
        public string PageDesc2 { get; set; }//文字提示信息          string   <=200 此处 通知到停车场的文字指引（JSON）2
        [DataMember]
        public string Width2 { get; set; }//地图在查找车辆界面的最大宽度  number
        [DataMember]
        public string Height2 { get; set; }//地图在查找车辆界面的最大高度 number 
        [DataMember]
        public string MapNo3 { get; set; }// 区域编号(<=2位，DD) 03     定位地图(必须为片区地图)3
        [DataMember]
        public string Path3 { get; set; }//地图路径                string   200  3
        [DataMember]
        public string PathDesc3 { get; set; }//二维码描述信息        string   <=64内容不区分字母大小写且不支持中文，3
        [DataMember]
        public string PageDesc3 { get; set; }//文字提示信息          string   <=200 此处 通知到停车场的文字指引（JSON）3
        [DataMember]
        public string Width3 { get; set; }//地图在查找车辆界面的最大宽度  number
        [DataMember]
        public string Height3 { get; set; }//地图在查找车辆界面的最大高度 number 
    }
      

}
