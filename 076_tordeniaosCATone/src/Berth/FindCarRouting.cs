/*
 * Defines a data-contract result entity that carries a car's entry time, its plate image and a
 * guidance type, plus up to three route segments. Each segment is a numbered set of map number,
 * path coordinate id, path description, image description, width and height. Every value,
 * including the numeric-looking sizes, is held as a string. The segments are flat numbered
 * properties rather than a collection, so a fourth segment would need six more fields and
 * properties. Each property carries a DataMember attribute with no Name, so its serialized key is
 * the property name itself, for example MapNo1 or Height3.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Berth
{
   /// <summary>
   /// 返回消息实体
   /// </summary>
   [DataContract]
   public class FindCarRouting: ResultData
    {
        /// <summary>
        /// Entry time is kept as a string, so its format is whatever the producer writes; nothing
        /// here parses or checks it.
        /// </summary>
        private string inDate;
        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMemberAttribute()]
        public string InDate
        {
            get { return this.inDate; }
            set { this.inDate = value; }
        }
        /// <summary>
        /// Plate image value as a string; the class does not tell whether it holds a path, a URL or
        /// encoded image data.
        /// </summary>
        private string carImage;
        /// <summary>
        /// 车牌图片
        /// </summary>
        [DataMemberAttribute()]
        public string CarImage
        {
            get { return this.carImage; }
            set { this.carImage = value; }
        }
        /// <summary>
        /// Guidance type as a free-form string, with no set of allowed values enforced by this
        /// class.
        /// </summary>
        private string type;
        /// <summary>
        /// 指引类型
        /// </summary>
        [DataMemberAttribute()]
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }
        /// <summary>
        /// Start of the first route segment; the suffix 1 ties MapNo1, Path1, PathDesc1, PageDesc1,
        /// Width1 and Height1 together as one map view.
        /// </summary>
        private string mapNo1;
        /// <summary>
        /// 地图号
        /// </summary>
        [DataMemberAttribute()]
        public string MapNo1
        {
            get { return this.mapNo1; }
            set { this.mapNo1 = value; }
        }
        private string path1;
        /// <summary>
        /// 路径坐标Id
        /// </summary>
        [DataMemberAttribute()]
        public string Path1
        {
            get { return this.path1; }
            set { this.path1 = value; }
        }
        private string pathDesc1;
        /// <summary>
        /// 路径描述
        /// </summary>
        [DataMemberAttribute()]
        public string PathDesc1
        {
            get { return this.pathDesc1; }
            set { this.pathDesc1 = value; }
        }
        private string pageDesc1;
        /// <summary>
        /// 图片描述
        /// </summary>
        [DataMemberAttribute()]
        public string PageDesc1
        {
            get { return this.pageDesc1; }
            set { this.pageDesc1 = value; }
        }

        /// <summary>
        /// Width and height are strings, so a consumer that needs numbers must parse them and
        /// handle a null or non-numeric value itself.
        /// </summary>
        private string width1;
        /// <summary>
        /// 宽
        /// </summary>
        [DataMemberAttribute()]
        public string Width1
        {
            get { return this.width1; }
            set { this.width1 = value; }
        }

        private string height1;
        /// <summary>
        /// 高
        /// </summary>
        [DataMemberAttribute()]
        public string Height1
        {
            get { return this.height1; }
            set { this.height1 = value; }
        }

        /// <summary>
        /// Second route segment, with the same six members as the first, all suffixed 2.
        /// </summary>
        private string mapNo2;
        /// <summary>
        /// 地图号
        /// </summary>
        [DataMemberAttribute()]
        public string MapNo2
        {
            get { return this.mapNo2; }
            set { this.mapNo2 = value; }
        }
        private string path2;
        /// <summary>
        /// 路径坐标Id
        /// </summary>
        [DataMemberAttribute()]
        public string Path2
        {
            get { return this.path2; }
            set { this.path2 = value; }
        }
        private string pathDesc2;
        /// <summary>
        /// 路径描述
        /// </summary>
        [DataMemberAttribute()]
        public string PathDesc2
        {
            get { return this.pathDesc2; }
            set { this.pathDesc2 = value; }
        }
        private string pageDesc2;
        /// <summary>
        /// 图片描述
        /// </summary>
        [DataMemberAttribute()]
        public string PageDesc2
        {
            get { return this.pageDesc2; }
            set { this.pageDesc2 = value; }
        }

        private string width2;
        /// <summary>
        /// 宽
        /// </summary>
        [DataMemberAttribute()]
        public string Width2
        {
            get { return this.width2; }
            set { this.width2 = value; }
        }

        private string height2;
        /// <summary>
        /// 高
        /// </summary>
        [DataMemberAttribute()]
        public string Height2
        {
            get { return this.height2; }
            set { this.height2 = value; }
        }

        /// <summary>
        /// Third and last route segment, suffixed 3; no further segments are modelled.
        /// </summary>
        private string mapNo3;
        /// <summary>
        /// 地图号
        /// </summary>
        [DataMemberAttribute()]
        public string MapNo3
        {
            get { return this.mapNo3; }
            set { this.mapNo3 = value; }
        }
        private string path3;
        /// <summary>
        /// 路径坐标Id
        /// </summary>
        [DataMemberAttribute()]
        public string Path3
        {
            get { return this.path3; }
            set { this.path3 = value; }
        }
        private string pathDesc3;
        /// <summary>
        /// 路径描述
        /// </summary>
        [DataMemberAttribute()]
        public string PathDesc3
        {
            get { return this.pathDesc3; }
            set { this.pathDesc3 = value; }
        }
        private string pageDesc3;
        /// <summary>
        /// 图片描述
        /// </summary>
        [DataMemberAttribute()]
        public string PageDesc3
        {
            get { return this.pageDesc3; }
            set { this.pageDesc3 = value; }
        }

        private string width3;
        /// <summary>
        /// 宽
        /// </summary>
        [DataMemberAttribute()]
        public string Width3
        {
            get { return this.width3; }
            set { this.width3 = value; }
        }

        private string height3;
        /// <summary>
        /// 高
        /// </summary>
        [DataMemberAttribute()]
        public string Height3
        {
            get { return this.height3; }
            set { this.height3 = value; }
        }
    }
}
