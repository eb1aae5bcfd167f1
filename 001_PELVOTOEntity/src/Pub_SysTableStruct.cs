/*
 * Holds three text attributes of a table-structure record: Name, Remark and XType. A record is
 * filled from a Hashtable, from the current row of an IDataReader, or from every row of a
 * DataTable through GetList, all of which pass a column-name-to-value Hashtable to ConvertEntity.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    [Serializable]
    public class Pub_SysTableStruct
    {
        public Pub_SysTableStruct()
        {
        }
        public Pub_SysTableStruct(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Hashtable.Add throws ArgumentException for a repeated column name, and nothing here
        /// catches it.
        /// </summary>
        public Pub_SysTableStruct(IDataReader dr)
        {
            Hashtable _dr = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                _dr.Add(dr.GetName(i), dr[i]);

            }
            ConvertEntity(_dr);
        }

        /// <summary>
        /// 将行记录集转为实体列表
        /// </summary>
        public static IList<Pub_SysTableStruct> GetList(System.Data.DataTable dt)
        {
            IList<Pub_SysTableStruct> tempList = new List<Pub_SysTableStruct>();

            // Rows map to entities in order; no rows means an empty list.
            for (int iRecord = 0; iRecord < dt.Rows.Count; iRecord++)
            {
                Hashtable _ht = new Hashtable();
                foreach (System.Data.DataColumn _dc in dt.Columns)
                {
                    _ht.Add(_dc.ColumnName, dt.Rows[iRecord][_dc.ColumnName]);
                }
                tempList.Add((Pub_SysTableStruct)new Pub_SysTableStruct(_ht));
            }
            return tempList;
        }

        /// <summary>
        /// All three values are cast straight to string instead of converted. A missing key gives
        /// null quietly. DBNull, which is how a NULL Remark would arrive, or any non-string value
        /// throws InvalidCastException; it is swallowed and leaves the field null on a new object.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        { 
            try
            {
                this._name = (string)dr["Name"];

            }
            catch
            { }
            
            try
            {
                this._remark = (string)dr["Remark"];

            }
            catch
            { }
            
            try
            {
                this._xtype = (string)dr["XType"];

            }
            catch
            { }
            }


        #region 实体属性

        private string _name;
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        private string _remark;
        public virtual string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
            }
        }
        private string _xtype;
        public virtual string XType
        {
            get
            {
                return _xtype;
            }
            set
            {
                _xtype = value;
            }
        }
    }
}
#endregion 实体属性
