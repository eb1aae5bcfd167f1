/*
 * Holds one device type row with a language code, a type code and three text fields. The row is
 * built either from an IDataReader through the To<T> conversion extension, or from a DataRow by
 * direct unboxing and as-casts. There is no Hashtable step or list builder here. In the DataRow
 * path the two codes sit outside any try block, so a conversion error there ends the constructor.
 */
using System;
using System.Data;

using MELTERIA.Unity;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 业务名：Pub_DeviceType的业务实体
    /// </summary>
    [Serializable]
    public class Pub_DeviceType
    {        
        /// <summary>
        /// 提供实体映像的数据集中表结构的Pub_DeviceType
        /// </summary>
        public Pub_DeviceType()
        {

        }

        /// <summary>
        /// 用IDataReader的值初始化实体
        /// </summary>
        /// <param name="dr">提供实体映像的数据集中表结构的SqlDataReader</param>
        public Pub_DeviceType(IDataReader dr)
        {
            this._langid = dr["LangID"].To<int>();
            this._devicetypeid = dr["DeviceTypeID"].To<int>();
            this._devicetypename = dr["DeviceTypeName"].To<string>();
            this._description = dr["Description"].To<string>();
            this._remark = dr["Remark"].To<string>();
        }

        public Pub_DeviceType(System.Data.DataRow dr)
        {
            // Unboxing needs the column to hold exactly a byte: an Int32 or DBNull value throws
            // InvalidCastException out of the constructor, while a byte 3 widens to 3 in the int
            // field.
            this._langid = (byte)dr["LangID"];
            // The type code must likewise be boxed as short; a short 42 becomes the int 42.
            this._devicetypeid = (short)dr["DeviceTypeID"];
            // The three strings share one try block. A DBNull column leaves only its own field
            // null.
            try
            {
                // A missing column makes the DataRow indexer throw ArgumentException, which the
                // catch absorbs, skipping the assignments after it; if DeviceTypeName is missing,
                // all three strings stay null.
                this._devicetypename = dr["DeviceTypeName"] as string;
                this._description = dr["Description"] as string;
                this._remark = dr["Remark"] as string;
            }
            catch { }
        }
        #region 业务字段

        private int _langid;
        /// <summary>
        /// 语言类型
        /// Tinyint 1
        /// </summary>
        public virtual int LangID
        {
            get { return _langid; }
            set { _langid = value; }
        }

        private int _devicetypeid;
        /// <summary>
        /// 设备类型编码
        /// SmallInt 2
        /// </summary>
        public virtual int DeviceTypeID
        {
            get { return _devicetypeid; }
            set { _devicetypeid = value; }
        }

        private string _devicetypename;
        /// <summary>
        /// 设备类型名称
        /// WChar	 20
        /// </summary>
        public virtual string DeviceTypeName
        {
            get { return _devicetypename; }
            set { _devicetypename = value; }
        }

        private string _description;
        /// <summary>
        /// 说明
        /// WChar 100
        /// </summary>
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// WChar 100
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        #endregion

    }
}
