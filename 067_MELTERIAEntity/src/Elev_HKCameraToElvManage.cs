/*
 * Holds one camera record of the elevator module (IP, name, OpenType and OpenTypeName, FloorNumber
 * and the Struct string). It can be built from a Hashtable, from the current row of an
 * IDataReader, or from every row of a DataTable. The reader constructor and GetList copy each
 * column into a Hashtable keyed by column name and pass it to ConvertEntity. ConvertEntity fills
 * the fields one at a time, each inside its own try/catch, so a value that fails to convert is
 * skipped and the rest still load.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 对应楼宇自控电梯模块
    /// 楼宇管控客户端设备管理下的摄像头 扩展
    /// </summary>
    [Serializable]
    public class Elev_HKCameraToElvManage
    {
        private int _AutoId;
        /// <summary>
        /// 自动编号
        /// </summary>
        public virtual Int32 AutoId { get { return _AutoId; } set { _AutoId = value; } }

        private string _cameraIp;
        /// <summary>
        /// 摄像头IP
        /// </summary>
        public virtual string CameraIp { get { return _cameraIp; } set { _cameraIp = value; } }

        private string _cameraName;
        /// <summary>
        /// 摄像头名称
        /// </summary>
        public virtual string CameraName { get { return _cameraName; } set { _cameraName = value; } }

        /// <summary>
        ///  开发类型
        /// </summary>
        private Int32 _openType;
        public virtual Int32 OpenType { get { return _openType; } set { _openType = value; } }

        /// <summary>
        /// 开发类型名称
        /// </summary>
        private string _openTypeName;
        public virtual string OpenTypeName { get { return _openTypeName; } set { _openTypeName = value; } }

        /// <summary>
        /// 楼宇通行楼层
        /// </summary>
        private int _floorNumber;
        public virtual int FloorNumber { get { return _floorNumber; } set { _floorNumber = value; } }

        /// <summary>
        /// 编码转义的字符
        /// </summary>
        private string _struct;
        public virtual string Struct { get { return _struct; } set { _struct = value; } }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Elev_HKCameraToElvManage() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Elev_HKCameraToElvManage(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Elev_HKCameraToElvManage(IDataReader dr)
        {
            // Reads only the row the reader is on now, so Read() must already have returned true.
            // If the query returns two columns with the same name, Hashtable.Add throws, and
            // nothing here catches it.
            Hashtable drht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                drht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(drht);
        }

        /// <summary>
        /// 转换列表
        /// </summary>
        public static IList<Elev_HKCameraToElvManage> GetList(DataTable dt)
        {
            IList<Elev_HKCameraToElvManage> lt = new List<Elev_HKCameraToElvManage>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lt.Add(new Elev_HKCameraToElvManage(dr));
            }
            return lt;
        }

        /// <summary>
        /// 转换对象
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // Hashtable keys are case-sensitive, so the column must be named exactly AutoID. A
            // missing key gives null, ToString throws, and the catch leaves _AutoId as it was (0
            // on a new object).
            try { _AutoId = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }

            try { _cameraIp = Convert.ToString(dr["CameraIp"]); }
            catch { }

            try { _cameraName = Convert.ToString(dr["CameraName"]); }
            catch { }

            // Unlike AutoID, this passes the raw object. A missing key (null) converts to 0, while
            // DBNull throws and leaves the old value.
            try { _openType = Convert.ToInt32(dr["OpenType"]); }
            catch { }

            // A direct string cast fails for DBNull or a non-string column, which leaves
            // _openTypeName null on a new object.
            try { _openTypeName = (string)dr["OpenTypeName"]; }
            catch { }

            try { _floorNumber = Convert.ToInt32(dr["FloorNumber"]); }
            catch { }

            try { _struct = (string)dr["Struct"]; }
            catch { }
        }

    }
}
