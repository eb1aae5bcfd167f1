/*
 * Specializes the uptown/building tree node for buildings. It adds the owning uptown's ID, name
 * and code plus floor and per-floor unit counts, and exposes the inherited StructType under the
 * name BuildingType. A BuildingModel is built either empty with the building level preset, or from
 * an existing UptownStructModel node whose shared fields are copied over.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

using tordenia.os.Util;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// 小区/建筑物组织结构结构化处理类
    /// </summary>
    [DataContract]
    public class BuildingModel : UptownStructModel
    {
        #region 属性定义

        private int uptownID;                          //小区ID
        private string uptown;                       //小区的名称
        private string uptownCode;                 //小区的编码
        private int floorNumber;                    //层数
        private int cellNumber;                        //每层的单元数

        /// <summary>
        /// 类型,1小区,2建筑物
        /// </summary>
        [DataMember]
        public virtual int BuildingType
        {
            // BuildingType has no field of its own. Reading or writing it goes straight to the
            // base StructType, so the two show the same value.
            get { return base.StructType; }
            set { base.StructType = value; }
        }

        /// <summary>
        /// 小区ID
        /// </summary>
        [DataMember]
        public virtual int UptownID
        {
            get { return uptownID; }
            set { uptownID = value; }
        }

        /// <summary>
        /// 小区的名称
        /// </summary>
        [DataMember]
        public virtual string Uptown
        {
            get { return uptown; }
            set { uptown = value; }
        }

        /// <summary>
        /// 小区的编码
        /// </summary>
        [DataMember]
        public virtual string UptownCode
        {
            get { return uptownCode; }
            set { uptownCode = value; }
        }

        /// <summary>
        /// 层数
        /// </summary>
        [DataMember]
        public virtual int FloorNumber
        {
            get { return floorNumber; }
            set { floorNumber = value; }
        }

        /// <summary>
        /// 每层的单元数
        /// </summary>
        [DataMember]
        public virtual int CellNumber
        {
            get { return cellNumber; }
            set { cellNumber = value; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// Only CID is preset here. StructType, and so BuildingType, stays 0 until set.
        /// </summary>
        public BuildingModel()
        {
            //默认层级为建筑
            base.CID = 2;
        }

        /// <summary>
        /// 使用父结构转成 建筑数据
        /// </summary>
        /// <param name="uptownStruct"></param>
        public BuildingModel(UptownStructModel uptownStruct)
        {
            // The copy takes ten node fields but not SyncType, PIDS, ModuleID, CDateTime or
            // LMDateTime, and it leaves UptownID, Uptown, UptownCode, FloorNumber and CellNumber
            // at their defaults. CID comes from the source rather than being set to 2 as in the
            // parameterless constructor.
            this.AutoID = uptownStruct.AutoID;
            this.FullName = uptownStruct.FullName;
            this.PID = uptownStruct.PID;
            this.CID = uptownStruct.CID;
            this.Code = uptownStruct.Code;
            this.ObjectID = uptownStruct.ObjectID;
            this.Longitude = uptownStruct.Longitude;
            this.Latitude = uptownStruct.Latitude;
            this.StructType = uptownStruct.StructType;
            this.Remark = uptownStruct.Remark;
        }

        #endregion


    }
}
