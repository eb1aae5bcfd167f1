/*
 * Builds a lamp device object from either an IDataReader row or a DataRow using the same
 * column-by-column conversion, and otherwise exposes the eight values as plain virtual properties.
 * Integer columns and the creation time go through ToString and Convert, while name, value and
 * remark use as string, which turns DBNull into null instead of throwing.
 */
using System;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_LampDeviceInfo 。
    /// </summary>	
    [Serializable]
    public class Pub_LampDeviceInfo
    {
        public Pub_LampDeviceInfo()
        { }
        #region Model
        /// <summary>
        /// The whole mapping sits in one try, so the first failing column silently stops it. Every
        /// field after that point keeps its default. For example, a DBNull PDeviceID leaves CreateTime
        /// at DateTime.MinValue and LightStatus at 0.
        /// </summary>
        public Pub_LampDeviceInfo(IDataReader dr)
        {
            try
            {
                // A DBNull id prints as an empty string that ToInt32 rejects, which ends the
                // mapping at its first step with every field at its default.
                _lampDeviceID = Convert.ToInt32(dr["LampDeviceID"].ToString());
                // For a column that is present, as string never throws, so these three lines
                // cannot stop the mapping; a DBNull simply stores null.
                _lampDeviceName = dr["LampDeviceName"] as string;
                _lampDeviceValue = dr["LampDeviceValue"] as string;
                _pDeviceID = Convert.ToInt32(dr["PDeviceID"].ToString());
                _lampDeviceTypeID = Convert.ToInt32(dr["LampDeviceTypeID"].ToString());
                _remark = dr["Remark"] as string;
                // Convert.ToDateTime parses the text with the current culture, the same culture
                // ToString used to produce it.
                _createTime = Convert.ToDateTime(dr["CreateTime"].ToString());
                _lightStatus = Convert.ToInt32(dr["LightStatus"].ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// This overload maps the same columns as the IDataReader overload; a failing column
        /// leaves the fields after it at their defaults.
        /// </summary>
        public Pub_LampDeviceInfo(DataRow dr)
        {
            try
            {
                // On a DataRow, a column name that is not in the table makes the indexer throw
                // ArgumentException, which the catch swallows like a conversion failure.
                _lampDeviceID = Convert.ToInt32(dr["LampDeviceID"].ToString());
                _lampDeviceName = dr["LampDeviceName"] as string;
                _lampDeviceValue = dr["LampDeviceValue"] as string;
                _pDeviceID = Convert.ToInt32(dr["PDeviceID"].ToString());
                _lampDeviceTypeID = Convert.ToInt32(dr["LampDeviceTypeID"].ToString());
                _remark = dr["Remark"] as string;
                _createTime = Convert.ToDateTime(dr["CreateTime"].ToString());
                _lightStatus = Convert.ToInt32(dr["LightStatus"].ToString());
            }
            catch
            { }
        }
        private int _lampDeviceID;
        private string _lampDeviceName;
        private string _lampDeviceValue;
        private int _pDeviceID;
        private int _lampDeviceTypeID;
        private string _remark;
        private DateTime _createTime;
        /// <summary>
        /// No range is checked on the light status, so any integer from the row is stored.
        /// </summary>
        private int _lightStatus;
        public virtual int LampDeviceID
        {
            get { return _lampDeviceID; }
            set { _lampDeviceID = value; }
        }
        public virtual string LampDeviceName
        {
            get { return _lampDeviceName; }
            set { _lampDeviceName = value; }
        }
        public virtual string LampDeviceValue
        {
            get { return _lampDeviceValue; }
            set { _lampDeviceValue = value; }
        }
        public virtual int PDeviceID
        {
            get { return _pDeviceID; }
            set { _pDeviceID = value; }
        }
        public virtual int LampDeviceTypeID
        {
            get { return _lampDeviceTypeID; }
            set { _lampDeviceTypeID = value; }
        }
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public virtual DateTime CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        public virtual int LightStatus
        {
            get { return _lightStatus; }
            set { _lightStatus = value; }
        }
        #endregion Model

    }
}
