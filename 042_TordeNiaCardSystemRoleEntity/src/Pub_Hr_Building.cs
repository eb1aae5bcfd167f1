/*
 * Loads building rows, each with an UptownID and a BuildNo, into objects with audit stamps. There
 * are three entry points: GetList over a DataTable, the IDataReader constructor and the Hashtable
 * constructor. All three end in ConvertEntity, and the first two first copy each row into a
 * Hashtable keyed by column name. ConvertEntity sets each of its eight fields in its own try
 * block, so one missing or malformed column doesn't stop the rest from loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{
   
    [Serializable]
    public class Pub_Hr_Building
    {
        #region Model
        private int _buildid;
        private int _uptownid;
        private int _buildno;
        private string _building;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        #region Construct

        public Pub_Hr_Building()
        { }

        /// <summary>
        /// Uses the given Hashtable only during the call. Its keys must match the column names
        /// exactly, including case.
        /// </summary>
        public Pub_Hr_Building(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Takes the current row only. A result with two columns of one name makes Hashtable.Add
        /// throw ArgumentException before ConvertEntity runs.
        /// </summary>
        public Pub_Hr_Building(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }


        /// <summary>
        /// Builds a new list with one building per row, in table order; zero rows give an empty
        /// list.
        /// </summary>
        public static IList<Pub_Hr_Building> GetList(DataTable dt)
        {
            IList<Pub_Hr_Building> lit = new List<Pub_Hr_Building>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lit.Add(new Pub_Hr_Building(ht));
            }
            return lit;
        }

        /// <summary>
        /// Example: take a row with BuildNo "12" and BuildID DBNull. _buildno becomes 12. For
        /// BuildID, DBNull.ToString() yields an empty string, Convert.ToInt32 throws, the catch
        /// swallows it, and _buildid keeps its prior value, 0 on a new object.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {

            try
            {
                _buildid = Convert.ToInt32(dr["BuildID"].ToString());
            }
            catch
            {
            }
            try
            {
                _uptownid = Convert.ToInt32(dr["UptownID"].ToString());
            }
            catch
            {
            }
            try
            {
                _buildno = Convert.ToInt32(dr["BuildNo"].ToString());
            }
            catch
            {
            }
            try
            {
                // Building is cast, not converted. A DBNull value makes the cast throw and keeps
                // the old text, while an absent key sets it to null.
                _building = (string)dr["Building"];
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
                // Dates are rebuilt from their ToString text in the current culture, so fractions
                // of a second are dropped.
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

        }
        #endregion

        /// <summary>
        /// 楼宇ID 
        /// </summary>
        public virtual int BuildID
        {
            set { _buildid = value; }
            get { return _buildid; }
        }
        /// <summary>
        /// 小区ID
        /// </summary>
        public virtual int UptownID
        {
            set { _uptownid = value; }
            get { return _uptownid; }
        }
        /// <summary>
        /// 楼号
        /// </summary>
        public virtual int BuildNo
        {
            set { _buildno = value; }
            get { return _buildno; }
        }
        /// <summary>
        /// 楼宇
        /// </summary>
        public virtual string Building
        {
            set { _building = value; }
            get { return _building; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        /// <summary>
        /// 最近修改人
        /// </summary>
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// 最近修改时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        #endregion Model
    }

}
