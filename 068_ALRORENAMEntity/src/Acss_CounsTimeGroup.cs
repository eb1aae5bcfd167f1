/*
 * Maps one database row onto an AutoID, a GroupName and eight Start/End DateTime pairs. The row
 * can arrive as a Hashtable, as the current IDataReader row or as each row of a DataTable. Every
 * path ends in ConvertEntity, which loads each property in its own try/catch, so one bad column
 * never stops the others from loading. CtrlSerial is read from no source and is set only through
 * its property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_CounsTimeGroup
    {
        #region Model
        private int _autoid;
        private string _groupname;
        private DateTime _start1;
        private DateTime _end1;
        private DateTime _start2;
        private DateTime _end2;
        private DateTime _start3;
        private DateTime _end3;
        private DateTime _start4;
        private DateTime _end4;
        private DateTime _start5;
        private DateTime _end5;
        private DateTime _start6;
        private DateTime _end6;
        private DateTime _start7;
        private DateTime _end7;
        private DateTime _start8;
        private DateTime _end8;
        /// <summary>
        /// Backs CtrlSerial. ConvertEntity reads no column for it, so it stays 0 unless a caller
        /// assigns the property.
        /// </summary>
        private int _ctrserial;

        public Acss_CounsTimeGroup()
        { }

        public Acss_CounsTimeGroup(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the reader's current row, so the caller must already have called Read. The
        /// reader is neither advanced nor closed here.
        /// </summary>
        public Acss_CounsTimeGroup(IDataReader dr)
        {
            Hashtable hash = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws an uncaught ArgumentException on a repeated column name.
                // Keys keep the reader's exact casing and ConvertEntity's lookups are
                // case-sensitive, so a column named autoid is not matched.
                hash.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(hash);
        }
        #endregion Model

        /// <summary>
        /// Builds one entity per row, in row order, through the Hashtable constructor. An empty
        /// table gives an empty list, not null.
        /// </summary>
        public static IList<Acss_CounsTimeGroup> GetList(DataTable dt)
        {
            IList<Acss_CounsTimeGroup> list = new List<Acss_CounsTimeGroup>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hash = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hash.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Acss_CounsTimeGroup(hash));
            }
            return list;
        }

        /// <summary>
        /// A missing key returns null from the Hashtable and the ToString call then throws. A
        /// DBNull column turns into an empty string that Convert cannot parse. Both failures are
        /// swallowed and leave the property as it was.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // An int or long column converts cleanly. A value outside the Int32 range raises
                // OverflowException, which is swallowed like the others.
                this.AutoID = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            { }
            try
            {
                // DBNull becomes an empty string here, not null; only a missing key leaves
                // GroupName null.
                this.GroupName = Convert.ToString(dr["GroupName"].ToString());
            }
            catch
            { }
            try
            {
                // Start1 through Start5 and End1 through End4 round-trip through text in the
                // current culture, and the default ToString drops sub-second parts, so
                // 08:30:15.250 comes back as 08:30:15.
                this.Start1 = Convert.ToDateTime(dr["Start1"].ToString());
            }
            catch
            { }
            try
            {
                this.End1 = Convert.ToDateTime(dr["End1"].ToString());
            }
            catch
            { }
            try
            {
                this.Start2 = Convert.ToDateTime(dr["Start2"].ToString());
            }
            catch
            { }
            try
            {
                this.End2 = Convert.ToDateTime(dr["End2"].ToString());
            }
            catch
            { }
            try
            {
                this.Start3 = Convert.ToDateTime(dr["Start3"].ToString());
            }
            catch
            { }
            try
            {
                this.End3 = Convert.ToDateTime(dr["End3"].ToString());
            }
            catch
            { }
            try
            {
                this.Start4 = Convert.ToDateTime(dr["Start4"].ToString());
            }
            catch
            { }
            try
            {
                this.End4 = Convert.ToDateTime(dr["End4"].ToString());
            }
            catch
            { }
            try
            {
                this.Start5 = Convert.ToDateTime(dr["Start5"].ToString());
            }
            catch
            { }
            try
            {
                // End5 onward pass the raw object to Convert. A DateTime keeps its milliseconds
                // and DBNull throws InvalidCastException, which is swallowed. A missing key gives
                // null, which Convert turns into DateTime.MinValue and assigns over the old value.
                this.End5 = Convert.ToDateTime(dr["End5"]);
            }
            catch
            { }
            try
            {
                this.Start6 = Convert.ToDateTime(dr["Start6"]);
            }
            catch
            { }
            try
            {
                this.End6 = Convert.ToDateTime(dr["End6"]);
            }
            catch
            { }
            try
            {
                this.Start7 = Convert.ToDateTime(dr["Start7"]);
            }
            catch
            { }
            try
            {
                this.End7 = Convert.ToDateTime(dr["End7"]);
            }
            catch
            { }
            try
            {
                this.Start8 = Convert.ToDateTime(dr["Start8"]);
            }
            catch
            { }
            try
            {
                this.End8 = Convert.ToDateTime(dr["End8"]);
            }
            catch
            { }
        }


        #region Model
        /// <summary>
        /// ConvertEntity assigns through these virtual setters, so a derived class that overrides
        /// one sees every value loaded from a row.
        /// </summary>
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual string GroupName
        {
            set { _groupname = value; }
            get { return _groupname; }
        }
        public virtual DateTime Start1
        {
            set { _start1 = value; }
            get { return _start1; }
        }
        public virtual DateTime End1
        {
            set { _end1 = value; }
            get { return _end1; }
        }
        public virtual DateTime Start2
        {
            set { _start2 = value; }
            get { return _start2; }
        }
        public virtual DateTime End2
        {
            set { _end2 = value; }
            get { return _end2; }
        }
        public virtual DateTime Start3
        {
            set { _start3 = value; }
            get { return _start3; }
        }
        public virtual DateTime End3
        {
            set { _end3 = value; }
            get { return _end3; }
        }
        public virtual DateTime Start4
        {
            set { _start4 = value; }
            get { return _start4; }
        }
        public virtual DateTime End4
        {
            set { _end4 = value; }
            get { return _end4; }
        }
        public virtual DateTime Start5
        {
            set { _start5 = value; }
            get { return _start5; }
        }
        public virtual DateTime End5
        {
            set { _end5 = value; }
            get { return _end5; }
        }
        public virtual DateTime Start6
        {
            set { _start6 = value; }
            get { return _start6; }
        }
        public virtual DateTime End6
        {
            set { _end6 = value; }
            get { return _end6; }
        }
        public virtual DateTime Start7
        {
            set { _start7 = value; }
            get { return _start7; }
        }
        public virtual DateTime End7
        {
            set { _end7 = value; }
            get { return _end7; }
        }
        public virtual DateTime Start8
        {
            set { _start8 = value; }
            get { return _start8; }
        }
        public virtual DateTime End8
        {
            set { _end8 = value; }
            get { return _end8; }
        }
        public int CtrlSerial
        {
            get { return _ctrserial; }
            set { _ctrserial = value; }
        }
        #endregion Model

    }
}
