/*
 * Converts room rows into objects holding ids, numbers, text labels and audit data. All three
 * entry points, a Hashtable, an IDataReader row or a DataTable, build a column-name Hashtable and
 * pass it to ConvertEntity. ConvertEntity converts each of the ten columns in its own try block,
 * so a missing, DBNull or malformed value leaves that field at its default or earlier value
 * without any error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace TordeNia.CardSystem.Role.Entity
{
    [Serializable]
    public class Pub_Hr_Room
    {
        #region Member Variables
        private int _roomid;
        private int _cellid;
        private int _roomno;
        private string _room;
        private int _floorno;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private string _doorplate;
        #endregion

        #region Constructors
        public Pub_Hr_Room()
        { }

        public Pub_Hr_Room(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies the current row only; two columns with the same name make Hashtable.Add throw,
        /// uncaught.
        /// </summary>
        public Pub_Hr_Room(System.Data.IDataReader dr)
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
        public static IList<Pub_Hr_Room> GetList(DataTable dt)
        {
            // One object per row, each built from its own Hashtable; zero rows give an empty list.
            IList<Pub_Hr_Room> _entitylist = new List<Pub_Hr_Room>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable _ht = new System.Collections.Hashtable();
                foreach (DataColumn _dt in dt.Columns)
                {
                    _ht.Add(_dt.ColumnName, dt.Rows[i][_dt.ColumnName]);
                }
                _entitylist.Add(new Pub_Hr_Room(_ht));
            }
            return _entitylist;

        }
        /// <summary>
        /// Keys are matched case-sensitively against the names below.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                _roomid = Convert.ToInt32(dr["RoomID"].ToString());
            }
            catch { }
            try
            {
                _cellid = Convert.ToInt32(dr["CellID"].ToString());
            }
            catch { }
            try
            {
                // Parsed as an integer, so "0301" becomes 301 and a non-numeric value such as
                // "A12" leaves 0.
                _roomno =  Convert.ToInt32(dr["RoomNo"].ToString());
            }
            catch { }
            try
            {
                // A direct string cast: DBNull or a non-string type is caught and leaves null.
                _room = (String)dr["Room"];
            }
            catch { }
            try
            {
                _floorno = Convert.ToInt32(dr["FloorNo"].ToString());
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // Parsed from text with the current culture; NULL leaves DateTime.MinValue.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
            try
            {
                // DoorPlate is read as a string, unlike RoomNo, so a NULL or non-string value
                // leaves null.
                _doorplate = (String)dr["DoorPlate"];
            }
            catch { }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// 房屋ID
        /// </summary>		
        public virtual int RoomID
        {
            get { return _roomid; }
            set { _roomid = value; }
        }
        /// <summary>
        /// 小区ID
        /// </summary>		
        public virtual int CellID
        {
            get { return _cellid; }
            set { _cellid = value; }
        }
        /// <summary>
        /// 房号
        /// </summary>		
        public virtual int RoomNo
        {
            // Setters store values unchanged and do no validation.
            get { return _roomno; }
            set { _roomno = value; }
        }
        /// <summary>
        /// 房屋
        /// </summary>		
        public virtual string Room
        {
            get { return _room; }
            set { _room = value; }
        }
        /// <summary>
        /// 楼层
        /// </summary>		
        public virtual int FloorNo
        {
            get { return _floorno; }
            set { _floorno = value; }
        }
        /// <summary>
        /// 创建人
        /// </summary>		
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>		
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        /// <summary>
        /// 最后操作人
        /// </summary>		
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        /// <summary>
        /// 最后更新时间
        /// </summary>		
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        /// <summary>
        /// 门牌号
        /// </summary>		
        public virtual string DoorPlate
        {
            get { return _doorplate; }
            set { _doorplate = value; }
        }
        #endregion
    }
}
