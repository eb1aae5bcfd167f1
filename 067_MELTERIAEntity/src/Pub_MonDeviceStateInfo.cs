/*
 * Builds device state entries, each with image bytes, an image path and a width and height, from
 * database rows. The IDataReader constructor and GetList copy each row into a Hashtable keyed by
 * column name and pass it to ConvertEntity, the same path the Hashtable constructor takes.
 * ConvertEntity assigns each known column in its own try/catch, so one bad or missing value leaves
 * that field unchanged without stopping the rest.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
    /// <summary>
    /// 空间对象: Pub_MonDeviceStateInfo
    /// 数据库表：Pub_MonDeviceStateInfo
    /// </summary>
    [Serializable]
    public class Pub_MonDeviceStateInfo
    {
        public Pub_MonDeviceStateInfo()
        {

        }

        public Pub_MonDeviceStateInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public Pub_MonDeviceStateInfo(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // DBNull is stored as-is; a repeated column name makes Add throw
                // ArgumentException, which is not caught.
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Returns one object per row, in row order; an empty table gives an empty list.
        /// </summary>
        public static IList<Pub_MonDeviceStateInfo> GetList(DataTable dt)
        {
            IList<Pub_MonDeviceStateInfo> list = new List<Pub_MonDeviceStateInfo>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    ht.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                }
                list.Add(new Pub_MonDeviceStateInfo(ht));
            }
            return list;
        }

        public void ConvertEntity(Hashtable dr)
        {
            #region 私有成员赋值
            try
            {
                // AutoID and the other int fields parse the value's text, so DBNull (empty text)
                // throws FormatException and the field keeps its value.
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch (Exception ex)
            {
            }
            try
            {
                _stateid = Convert.ToInt32(dr["StateID"].ToString());
            }
            catch (Exception ex)
            {
            }
            try
            {
                // A direct string cast: a missing column yields null, which casts without error
                // and sets StateName to null, while DBNull throws InvalidCastException and leaves
                // the previous value.
                _statename = (string)dr["StateName"];
            }
            catch (Exception ex)
            {
            }
            try
            {
                _typeid = Convert.ToInt32(dr["TypeID"].ToString());
            }
            catch (Exception ex)
            {
            }
            try
            {
                // The value must already be a byte array; a missing column sets null, DBNull keeps
                // the previous array, and the array reference itself is assigned.
                _imgdata = (byte[])dr["ImgData"];
            }
            catch (Exception ex)
            {
            }
            try
            {
                // ImgPath follows the same string-cast rules as StateName.
                _imgpath = (string)dr["ImgPath"];
            }
            catch (Exception ex)
            {
            }
            try
            {
                // Width and Height come from text parsing, so "320" gives 320, while a non-integer
                // such as "32.5" throws and is ignored.
                _width = Convert.ToInt32(dr["Width"].ToString());
            }
            catch (Exception ex)
            {
            }
            try
            {
                _height = Convert.ToInt32(dr["Height"].ToString());
            }
            catch (Exception ex)
            {
            }
            #endregion
        }
        #region 属性
        #region AutoID
        /// <summary>
        /// AutoID:
        /// </summary>		
        private int _autoid;
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        #endregion
        #region StateID
        /// <summary>
        /// StateID:
        /// </summary>		
        private int _stateid;
        public virtual int StateID
        {
            get { return _stateid; }
            set { _stateid = value; }
        }
        #endregion
        #region StateName
        /// <summary>
        /// StateName:
        /// </summary>		
        private string _statename;
        public virtual string StateName
        {
            get { return _statename; }
            set { _statename = value; }
        }
        #endregion
        #region TypeID
        /// <summary>
        /// TypeID:
        /// </summary>		
        private int _typeid;
        public virtual int TypeID
        {
            get { return _typeid; }
            set { _typeid = value; }
        }
        #endregion
        #region ImgData
        /// <summary>
        /// ImgData:
        /// </summary>		
        private byte[] _imgdata;
        /// <summary>
        /// Returns the stored array itself, so changes made through it affect this object.
        /// </summary>
        public virtual byte[] ImgData
        {
            get { return _imgdata; }
            set { _imgdata = value; }
        }
        #endregion
        #region ImgPath
        /// <summary>
        /// ImgPath:
        /// </summary>		
        private string _imgpath;
        public virtual string ImgPath
        {
            get { return _imgpath; }
            set { _imgpath = value; }
        }
        #endregion
        #region Width
        /// <summary>
        /// Width:
        /// </summary>		
        private int _width;
        public virtual int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        #endregion
        #region Height
        /// <summary>
        /// Height
        /// </summary>		
        private int _height;
        public virtual int Height
        {
            get { return _height; }
            set { _height = value; }
        }
        #endregion
        #endregion

    }
}
