/*
 * Holds one weekday's detail row of a time-section group: the group number, the weekday number,
 * six start/end time pairs and six nullable AllowType values. It loads from a DataTable, an
 * IDataReader row or a Hashtable. Every path ends in ConvertEntity, which guards each id and time
 * column in its own try, so values that cannot be converted leave their defaults. The six
 * AllowType columns are read without a guard, so those keys must be present in every source. A
 * blank or null value in one of them leaves the matching property null rather than zero.
 */
using System;
namespace ALROREN.AM.Entity
{
	/// <summary>
	///脸谱时段组明细
	/// </summary>
	[Serializable]
	public class Acss_FaceTimeSectD
	{
        public Acss_FaceTimeSectD()
        {
        }
        /// <summary>
        /// The Hashtable must contain the keys AllowType1 to AllowType6, because ConvertEntity
        /// reads them outside any try.
        /// </summary>
        public Acss_FaceTimeSectD(System.Collections.Hashtable dr)
		{
            this.ConvertEntity(dr);
		}
        /// <summary>
        /// Copies only the current row; duplicate column names make Hashtable.Add throw. A query
        /// that omits any AllowType column makes ConvertEntity throw NullReferenceException.
        /// </summary>
        public Acss_FaceTimeSectD( System.Data.IDataReader dr )
        {
            System.Collections.Hashtable list = new System.Collections.Hashtable();
            for ( int i = 0; i < dr.FieldCount; i++ )
            {
                list.Add( dr.GetName( i ), dr[ i ] );
            }
            this.ConvertEntity( list );
        }
        /// <summary>
        /// Returns one entity per row, in row order. Because each row goes through ConvertEntity, a
        /// table that lacks any of the six AllowType columns throws on its first row and no list is
        /// returned.
        /// </summary>
        public static System.Collections.Generic.IList<Acss_FaceTimeSectD> GetList(System.Data.DataTable dt)
        {
            System.Collections.Generic.IList<Acss_FaceTimeSectD> list
                        = new System.Collections.Generic.List<Acss_FaceTimeSectD>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable dr = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    dr.Add(col.ColumnName, dt.Rows[i][col.ColumnName]);
                }
                list.Add(new Acss_FaceTimeSectD(dr));
            }
            return list;
        }
        /// <summary>
        /// Guarded fields keep their previous value when a key is absent or a value will not parse.
        /// For example, a DBNull End3 prints as an empty string, Convert.ToDateTime throws, and
        /// End3 stays DateTime.MinValue on a new object.
        /// </summary>
        public void  ConvertEntity(System.Collections.Hashtable dr)
		{
			try
			{
				_autoid= System.Convert.ToInt32(dr["AutoID"].ToString());
			}
			catch{}
			try
			{
				_groupid= System.Convert.ToInt32(dr["GroupID"].ToString());
			}
			catch{}
			try
			{
				_weekno= System.Convert.ToInt32(dr["WeekNo"].ToString());
			}
			catch{}
			try
			{
				// The value goes through text and is parsed with the current culture; a value that
				// holds only a time, such as 08:30, receives the current date from the parser.
				_start1= System.Convert.ToDateTime(dr["Start1"].ToString());
			}
			catch{}
			try
			{
				_end1= System.Convert.ToDateTime(dr["End1"].ToString());
			}
			catch{}
			try
			{
				_start2= System.Convert.ToDateTime(dr["Start2"].ToString());
			}
			catch{}
			try
			{
				_end2= System.Convert.ToDateTime(dr["End2"].ToString());
			}
			catch{}
			try
			{
				_start3= System.Convert.ToDateTime(dr["Start3"].ToString());
			}
			catch{}
			try
			{
				_end3= System.Convert.ToDateTime(dr["End3"].ToString());
			}
			catch{}
			try
			{
				_start4= System.Convert.ToDateTime(dr["Start4"].ToString());
			}
			catch{}
			try
			{
				_end4= System.Convert.ToDateTime(dr["End4"].ToString());
			}
			catch{}
			try
			{
				_start5= System.Convert.ToDateTime(dr["Start5"].ToString());
			}
			catch{}
			try
			{
				_end5= System.Convert.ToDateTime(dr["End5"].ToString());
			}
			catch{}
			try
			{
				_start6= System.Convert.ToDateTime(dr["Start6"].ToString());
			}
			catch{}
			try
			{
				_end6= System.Convert.ToDateTime(dr["End6"].ToString());
			}
			catch{}
            // A blank or whitespace-only value (DBNull prints as empty) leaves AllowType1 null.
            // Otherwise the trimmed text must be an integer: " 1 " becomes 1, while "x" throws
            // FormatException out of the method. A missing key throws NullReferenceException.
            if (dr["AllowType1"].ToString().Trim() != "")
                this.AllowType1 = Convert.ToInt32(dr["AllowType1"].ToString().Trim());
            // Same rules as AllowType1. Because these six are read in order, a throw on a later
            // one leaves the earlier AllowType values already set.
            if (dr["AllowType2"].ToString().Trim() != "")
                this.AllowType2 = Convert.ToInt32(dr["AllowType2"].ToString().Trim());
            if (dr["AllowType3"].ToString().Trim() != "")
                this.AllowType3 = Convert.ToInt32(dr["AllowType3"].ToString().Trim());
            if (dr["AllowType4"].ToString().Trim() != "")
                this.AllowType4 = Convert.ToInt32(dr["AllowType4"].ToString().Trim());
            if (dr["AllowType5"].ToString().Trim() != "")
                this.AllowType5 = Convert.ToInt32(dr["AllowType5"].ToString().Trim());
            if (dr["AllowType6"].ToString().Trim() != "")
                this.AllowType6 = Convert.ToInt32(dr["AllowType6"].ToString().Trim());
		}
		#region Model
		private int _autoid;
		private int _groupid;
		private int _weekno;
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
        /// <summary>
        /// Null means the source had no value, which keeps it distinct from an explicit 0.
        /// </summary>
        private int? _AllowType1 = null;
        private int? _AllowType2 = null;
        private int? _AllowType3 = null;
        private int? _AllowType4 = null;
        private int? _AllowType5 = null;
        private int? _AllowType6 = null;        
		/// <summary>
		/// 实体ID
		/// </summary>
		public virtual int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		/// <summary>
		/// 门禁机标组号
		/// </summary>
		public virtual int GroupID
		{
			set{ _groupid=value;}
			get{return _groupid;}
		}
		/// <summary>
		/// 星期号
		/// </summary>
		public virtual int WeekNo
		{
			set{ _weekno=value;}
			get{return _weekno;}
		}
        /// <summary>
        /// 开始1
        /// </summary>
        public virtual DateTime Start1
        {
            set { _start1 = value; }
            get { return _start1; }
        }
        /// <summary>
        /// 结束1
        /// </summary>
        public virtual DateTime End1
        {
            set { _end1 = value; }
            get { return _end1; }
        }
        /// <summary>
        /// 开始2
        /// </summary>
        public virtual DateTime Start2
        {
            set { _start2 = value; }
            get { return _start2; }
        }
        /// <summary>
        /// 结束2
        /// </summary>
        public virtual DateTime End2
        {
            set { _end2 = value; }
            get { return _end2; }
        }
        /// <summary>
        /// 开始3
        /// </summary>
        public virtual DateTime Start3
        {
            set { _start3 = value; }
            get { return _start3; }
        }
        /// <summary>
        /// 结束3
        /// </summary>
        public virtual DateTime End3
        {
            set { _end3 = value; }
            get { return _end3; }
        }
        /// <summary>
        /// 开始4
        /// </summary>
        public virtual DateTime Start4
        {
            set { _start4 = value; }
            get { return _start4; }
        }
        /// <summary>
        /// 结束4
        /// </summary>
        public virtual DateTime End4
        {
            set { _end4 = value; }
            get { return _end4; }
        }
        /// <summary>
        /// 开始5
        /// </summary>
        public virtual DateTime Start5
        {
            set { _start5 = value; }
            get { return _start5; }
        }
        /// <summary>
        /// 结束5
        /// </summary>
        public virtual DateTime End5
        {
            set { _end5 = value; }
            get { return _end5; }
        }
        /// <summary>
        /// 开始6
        /// </summary>
        public virtual DateTime Start6
        {
            set { _start6 = value; }
            get { return _start6; }
        }
        /// <summary>
        /// 结束6
        /// </summary>
        public virtual DateTime End6
        {
            set { _end6 = value; }
            get { return _end6; }
        }
        /// <summary>
        /// 时段标签1是否是禁止权限
        /// </summary>
        public virtual int? AllowType1
        {
            set { _AllowType1 = value; }
            get { return _AllowType1; }
        }
        /// <summary>
        /// 时段标签2是否是禁止权限
        /// </summary>
        public virtual int? AllowType2
        {
            set { _AllowType2 = value; }
            get { return _AllowType2; }
        }
        /// <summary>
        /// 时段标签3是否是禁止权限
        /// </summary>
        public virtual int? AllowType3
        {
            set { _AllowType3 = value; }
            get { return _AllowType3; }
        }
        /// <summary>
        /// 时段标签4是否是禁止权限
        /// </summary>
        public virtual int? AllowType4
        {
            set { _AllowType4 = value; }
            get { return _AllowType4; }
        }
        /// <summary>
        /// 时段标签5是否是禁止权限
        /// </summary>
        public virtual int? AllowType5
        {
            set { _AllowType5 = value; }
            get { return _AllowType5; }
        }
        /// <summary>
        /// 时段标签6是否是禁止权限
        /// </summary>
        public virtual int? AllowType6
        {
            set { _AllowType6 = value; }
            get { return _AllowType6; }
        }        
		#endregion Model

 
	}
}
