/*
 * Holds one row of Elev_GrantD data: grant and controller identifiers, a time group, two floor
 * strings, creator and last-modifier IDs with their timestamps, and several display fields. A
 * Hashtable, an IDataReader row or a whole DataTable can be the source, and all of them lead to
 * ConvertEntity. ConvertEntity converts each column in its own try block and leaves any field it
 * cannot convert at its current value. ShowFullName is the only member ConvertEntity never
 * touches.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{
    /// <summary>
    /// Elev_GrantD object for table 'Elev_GrantD'.
    /// </summary>
    [Serializable]
    public class Elev_GrantD
    {

        private int _autoid;

        private int _grantid;

        private string _controllerno;

        private int _timegroupid;

        private string _grantfloors;

        private int _coperid;

        private DateTime _cdatetime;

        private int _lmoperid;

        private DateTime _lmdatetime;

        private string _grantfloors2;

        private string _showtimename;
        private int _CellID;
        private string _WorkStationNo;
        private string _activeLayerDescription;

        #region 扩展属性
        /// <summary>
        /// A plain public field outside the column mapping. No column fills it, and it starts as an
        /// empty string rather than null, so callers can concatenate it without a null check.
        /// </summary>
        public string ShowFullName = "";

        #endregion



        #region 构造函数

        public Elev_GrantD()
        {
        }

        public Elev_GrantD(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Elev_GrantD(IDataReader dr)
        {
            Hashtable dr1 = new Hashtable();
            // Reads the row the reader is currently on, so Read must have returned true first.
            // Columns are keyed by their exact names, and a name that appears twice throws in
            // Hashtable.Add.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dr1.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dr1);
        }

        #endregion



        #region 泛型静态方法
        public static IList<Elev_GrantD> GetList(DataTable dt)
        {
            IList<Elev_GrantD> elevGrantD = new List<Elev_GrantD>();

            // Makes one entity per row, in row order, with a fresh Hashtable for each row. An
            // empty table returns an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable h = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                elevGrantD.Add(new Elev_GrantD(h));
            }


            return elevGrantD;
        }
        #endregion

        #region 转换实体


        /// <summary>
        /// 转换实体
        /// </summary>
        /// <param name="dr">传入Hashtable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // ConvertEntity is public, so it can also be called on an existing object with a
            // partial Hashtable. Present, convertible columns overwrite their fields, and absent
            // or unconvertible ones leave the old values in place.
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                _grantid = Convert.ToInt32(dr["GrantID"].ToString());
            }
            catch
            {
            }
            try
            {
                // The direct cast needs a string value. DBNull or a numeric column throws, the
                // exception is swallowed, and the field keeps its value. A missing key returns
                // null, so the field becomes null.
                _controllerno = (string)dr["ControllerNo"];
            }
            catch
            {
            }
            try
            {
                _timegroupid = Convert.ToInt32(dr["TimeGroupID"].ToString());
            }
            catch
            {
            }
            try
            {
                _grantfloors = (string)dr["GrantFloors"];
            }
            catch
            {
            }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch
            {
            }
            try
            {
                // The value goes through ToString and then Convert.ToDateTime, both in the current
                // culture. The default format drops fractional seconds, so 12:00:00.750 is stored
                // as 12:00:00. On failure a new object keeps DateTime.MinValue.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                // Read separately from GrantFloors, so one can be filled while the other stays
                // null.
                _grantfloors2 = (string)dr["GrantFloors2"];
            }
            catch
            {
            }

            try
            {
                // When the source has no ShowTimeName, WorkStationNo or ActiveLayerDescription
                // column, the lookup returns null and these fields become null without affecting
                // the others.
                _showtimename = (string)dr["ShowTimeName"];
            }
            catch
            {
            }
            try
            {
                // With DBNull, ToString gives "" and Convert.ToInt32 throws, so CellID stays 0 on
                // a new object. A stored 0 and an absent value look the same.
                _CellID = Convert.ToInt32(dr["CellID"].ToString());
            }
            catch
            {
            }
            try
            {
                _WorkStationNo = (string)dr["WorkStationNo"];
            }
            catch
            {
            }
            try
            {
                _activeLayerDescription = (string)dr["ActiveLayerDescription"];
            }
            catch
            {
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The properties are virtual, so subclasses can override them. The setters do no
        /// validation.
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public virtual int GrantID
        {
            get { return _grantid; }
            set { _grantid = value; }
        }

        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        public virtual int TimeGroupID
        {
            get { return _timegroupid; }
            set { _timegroupid = value; }
        }

        public virtual string GrantFloors
        {
            get { return _grantfloors; }
            set { _grantfloors = value; }
        }

        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        public virtual string GrantFloors2
        {
            get { return _grantfloors2; }
            set { _grantfloors2 = value; }
        }

        public virtual string ShowTimeName
        {
            get { return _showtimename; }
            set { _showtimename = value; }
        }

        public virtual int CellID
        {
            get { return _CellID; }
            set { _CellID = value; }
        }

        public virtual string WorkStationNo
        {
            get { return _WorkStationNo; }
            set { _WorkStationNo = value; }
        }

        public virtual string ActiveLayerDescription
        {
            get { return _activeLayerDescription; }
            set { _activeLayerDescription = value; }
        }
        #endregion
    }
}
