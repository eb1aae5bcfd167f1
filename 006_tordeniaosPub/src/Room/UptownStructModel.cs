/*
 * Describes one node of the uptown/building hierarchy: its name, code, level (CID), parent ID
 * (PID) and path string (PIDS), a module and object ID, coordinates, a type code, timestamps and a
 * sync type. The class is marked both Serializable and DataContract, and every property has
 * DataMember, so all of it travels with the object. The overloaded constructors form a chain in
 * which each calls a shorter overload and then sets its extra fields. A node can therefore be
 * built with just a name and level, or with its full tree position and coordinates.
 */
using System;
using System.Data.OleDb;
using System.Runtime.Serialization;

using tordenia.os.Util;
using tordenia.os.Communicator;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    ///     小区/建筑组织结构结构化处理类
    /// </summary>
    [Serializable]
    [DataContract]
    public class UptownStructModel : ResultData, ClientSyncCommunicatorRequest
    {
        #region 字段定义

        /// <summary>
        /// SyncType is the only non-virtual property, so subclasses such as BuildingModel cannot
        /// override it.
        /// </summary>
        private int syncType;                                  //同步类型
        private int autoID;                                        //编号
        private string fullName;                                //全称
        private string code;                                       //编码
        private int cid;                                                //层级ID
        private int pid;                                             //父节点ID
        /// <summary>
        /// PIDS is a string stored as given; no code here builds it from PID or checks that the two
        /// match.
        /// </summary>
        private string pids;                                        //树路径
        private int moduleID;                                  //模块ID
        private int objectID;                                    //对象ID
        /// <summary>
        /// Longitude and latitude are decimal, so coordinates keep their exact decimal digits
        /// instead of binary floating-point approximations.
        /// </summary>
        private decimal longitude;                            //经度
        private decimal latitude;                                 //纬度
        private int structType;                                     //类型,1小区,2建筑物) 
        private string remark;                                 //备注
        private DateTime cDateTime;                    //创建时间
        private DateTime lmDateTime;                  //最后修改

        #endregion

        #region 属性

        /// <summary>
        /// 同步类型
        /// </summary>
        [DataMember]
        public int SyncType
        {
            get { return syncType; }
            set { syncType = value; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        [DataMember]
        public virtual int AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }

        /// <summary>
        /// 全称
        /// </summary>
        [DataMember]
        public virtual string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        /// <summary>
        /// 编码
        /// </summary>
        [DataMember]
        public virtual string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// 层级ID
        /// </summary>
        [DataMember]
        public virtual int CID
        {
            get { return cid; }
            set { cid = value; }
        }

        /// <summary>
        /// 父节点ID
        /// </summary>
        [DataMember]
        public virtual int PID
        {
            get { return pid; }
            set { pid = value; }
        }

        /// <summary>
        /// 树路径
        /// </summary>
        [DataMember]
        public virtual string PIDS
        {
            get { return pids; }
            set { pids = value; }
        }

        /// <summary>
        /// 模块ID
        /// </summary>
        [DataMember]
        public virtual int ModuleID
        {
            get { return moduleID; }
            set { moduleID = value; }
        }

        /// <summary>
        /// 对象ID
        /// </summary>
        [DataMember]
        public virtual int ObjectID
        {
            get { return objectID; }
            set { objectID = value; }
        }

        /// <summary>
        /// 经度
        /// </summary>
        [DataMember]
        public virtual decimal Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }

        /// <summary>
        /// 纬度
        /// </summary>
        [DataMember]
        public virtual decimal Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }

        /// <summary>
        /// 类型,1小区,2建筑物
        /// </summary>
        [DataMember]
        public virtual int StructType
        {
            get { return structType; }
            set { structType = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public virtual string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public virtual DateTime CDateTime
        {
            get { return cDateTime; }
            set { cDateTime = value; }
        }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [DataMember]
        public virtual DateTime LMDateTime
        {
            get { return lmDateTime; }
            set { lmDateTime = value; }
        }

        #endregion

        public UptownStructModel()
        {
        }

        /// <summary>
        /// This is the end of the constructor chain. It sets FullName and CID through their virtual
        /// setters, and every other field keeps its default.
        /// </summary>
        public UptownStructModel(string name, int cid)
        {
            this.FullName = name;
            this.CID = cid;
        }

        /// <summary>
        /// This overload passes PID 0 and an empty PIDS, so the node gets no parent ID or path.
        /// Example: new UptownStructModel("A", 1, "C01", 121.5m, 31.2m) calls the seven-argument
        /// overload, which calls the five-argument one, then the four-argument one, then (name,
        /// cid). The bodies then run in reverse order, setting FullName and CID first, then PID 0
        /// and PIDS "", then Code, and last the coordinates.
        /// </summary>
        public UptownStructModel(string name, int cid, string code, decimal longitude, decimal latitude)
            : this(name, cid, 0, "", code, longitude, latitude)
        {
        }

        public UptownStructModel(string name, int cid, int pid, string pids)
            : this(name, cid)
        {
            this.PID = pid;
            this.PIDS = pids;
        }

        public UptownStructModel(string name, int cid, int pid, string pids, string code)
            : this(name, cid, pid, pids)
        {
            this.Code = code;
        }

        /// <summary>
        /// This is the top of the chain. After the shorter overloads have set name, level, parent,
        /// path and code, this body adds the coordinates.
        /// </summary>
        public UptownStructModel(string name, int cid, int pid, string pids, string code, decimal longitude, decimal latitude)
            : this(name, cid, pid, pids, code)
        {
            this.Longitude = longitude;
            this.Latitude = latitude;
        }
    }
}
