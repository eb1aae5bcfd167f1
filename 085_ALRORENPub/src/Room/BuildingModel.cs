/*
 * Building node of the residential structure tree. It extends UptownStructModel with the uptown's
 * ID, name and code and with floor and cell counts, all serializable as data contract members.
 * BuildingType is a second name for the inherited StructType, so both read and write the same
 * value. The default constructor sets CID to 2, while the copying constructor takes CID and the
 * other base fields from an existing structure node.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.Room
{
    /// <summary>
    /// 楼栋模型
    /// </summary>
    [DataContract]
    public class BuildingModel : UptownStructModel
    { 
        /// <summary>
        /// 建筑类型
        /// </summary>
        [DataMember]
        public virtual int BuildingType
        {
            get
            {
                // There is no separate field: reading or writing BuildingType goes straight to
                // StructType.
                return this.StructType;
            }
            set
            {
                this.StructType = value;
            }
        }

        private int _uptownID;
        /// <summary>
        /// 小区ID
        /// </summary>
        [DataMember]
        public virtual int UptownID
        {
            get { return _uptownID; }
            set { _uptownID = value; }
        }

        private string _uptown;
        /// <summary>
        /// 小区名称
        /// </summary>
        [DataMember]
        public virtual string Uptown
        {
            get { return _uptown; }
            set { _uptown = value; }
        }

        private string _uptownCode;
        /// <summary>
        /// 小区代码
        /// </summary>
        [DataMember]
        public virtual string UptownCode
        {
            get { return _uptownCode; }
            set { _uptownCode = value; }
        }

        private int _floorNumber;
        /// <summary>
        /// 楼栋层数/物业区
        /// </summary>
        [DataMember]
        public virtual int FloorNumber
        {
            get { return _floorNumber; }
            set { _floorNumber = value; }
        }

        private int _cellNumber;
        /// <summary>
        /// 单元数
        /// </summary>
        [DataMember]
        public virtual int CellNumber
        {
            get { return _cellNumber; }
            set { _cellNumber = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public BuildingModel()
        {
            // Every building created through this constructor starts with CID set to 2.
            this.CID = 2;
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="uptownStruct">小区结构</param>
        public BuildingModel(UptownStructModel uptownStruct)
        {
            // Copies only the base-class fields, one by one, and a null uptownStruct throws on
            // this first read. UptownID, Uptown, UptownCode, FloorNumber and CellNumber keep their
            // defaults. CID is copied rather than set to 2, because the default constructor is not
            // chained.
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
    }
}
