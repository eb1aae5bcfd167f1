/*
 * Converts floor rows into objects holding a floor id, cell id, floor number and name. Every path,
 * whether Hashtable, IDataReader row or DataTable, goes through ConvertEntity, which ignores each
 * column's conversion failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Pub_Hr_FloorSet
    {
        #region Member Variables
        private int _floorid;
        private int _cellid;
        private int _floorno;
        private string _floorname;

        #endregion

        #region Constructors
        /// <summary>
        /// All numbers start at 0 and FloorName at null.
        /// </summary>
        public Pub_Hr_FloorSet()
        { }

        public Pub_Hr_FloorSet(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Current row only; duplicate column names throw from Hashtable.Add.
        /// </summary>
        public Pub_Hr_FloorSet(System.Data.IDataReader dr)
        {

            System.Collections.Hashtable _ht = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                _ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(_ht);

        }
        /// <summary>
        /// convert datatable to entity
        /// </summary>
        public static IList<Pub_Hr_FloorSet> GetList(DataTable dt)
        {

            // An empty table gives an empty list.
            IList<Pub_Hr_FloorSet> _entitylist = new List<Pub_Hr_FloorSet>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable _ht = new System.Collections.Hashtable();
                foreach (DataColumn _dt in dt.Columns)
                {
                    _ht.Add(_dt.ColumnName, dt.Rows[i][_dt.ColumnName]);
                }

                _entitylist.Add(new Pub_Hr_FloorSet(_ht));
            }

            return _entitylist;

        }
        public void ConvertEntity(Hashtable dr)
        {
            try
            {   
                // The value is parsed from its string form: "3" gives 3, while "3.0", "" from
                // DBNull or a missing key leaves 0.
                _floorid = Convert.ToInt32(dr["FloorID"].ToString());
                
            }
            catch { }
            try
            {
                _cellid = Convert.ToInt32(dr["CellID"].ToString());
            }
            catch { }
            try
            {
                _floorno = Convert.ToInt32(dr["FloorNo"].ToString());
            }
            catch { }
            try
            {
                // A NULL or non-string name stays null.
                _floorname = (String)dr["FloorName"];
            }
            catch { }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// No setter checks; FloorNo and CellID can be any integer.
        /// </summary>
        public virtual int FloorID
        {
            get { return _floorid; }
            set { _floorid = value; }
        }
        public virtual int CellID
        {
            get { return _cellid; }
            set { _cellid = value; }
        }
        public virtual int FloorNo
        {
            get { return _floorno; }
            set { _floorno = value; }
        }
        public virtual string FloorName
        {
            get { return _floorname; }
            set { _floorname = value; }
        }
        #endregion
    }
}
