/*
 * Holds one row that links a time group to a controller, with audit fields, and loads it from a
 * DataTable row, an IDataReader row or a prebuilt Hashtable through a single ConvertEntity method.
 * Unlike the sibling loaders, ConvertEntity writes through the public virtual properties rather
 * than the fields. A subclass that overrides a setter therefore sees every loaded value, including
 * during construction.
 */
using System;
namespace ALROREN.AM.Entity
{
	/// <summary>
	/// Acss_CounsCtrlTimeGroup:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]

	public class Acss_CounsCtrlTimeGroup
	{
		public Acss_CounsCtrlTimeGroup()
		{}
		#region Model
		private int _AutoID;
		private int _GroupID;
		private string _GroupName;
		private string _ControllerNo;
		private string _ControllerName;
		private int _COperID;
		private DateTime _CDateTime;
		private int _LMOperID;
		private DateTime _LMDateTime;
		public virtual int AutoID
		{
			set{ _AutoID=value;}
			get{return _AutoID;}
		}
		public virtual int GroupID
		{
			set{ _GroupID=value;}
			get{return _GroupID;}
		}
		public virtual string GroupName
		{
			set{ _GroupName=value;}
			get{return _GroupName;}
		}
		public virtual string ControllerNo
		{
			set{ _ControllerNo=value;}
			get{return _ControllerNo;}
		}
		public virtual string ControllerName
		{
			set{ _ControllerName=value;}
			get{return _ControllerName;}
		}
		public virtual int COperID
		{
			set{ _COperID=value;}
			get{return _COperID;}
		}
		public virtual DateTime CDateTime
		{
			set{ _CDateTime=value;}
			get{return _CDateTime;}
		}
		public virtual int LMOperID
		{
			set{ _LMOperID=value;}
			get{return _LMOperID;}
		}
		public virtual DateTime LMDateTime
		{
			set{ _LMDateTime=value;}
			get{return _LMDateTime;}
		}
		#endregion Model

        /// <summary>
        /// ConvertEntity runs inside the constructor, so any setter a derived class overrides
        /// executes before that class's own constructor body.
        /// </summary>
        public Acss_CounsCtrlTimeGroup(System.Collections.Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the reader's current row; Hashtable.Add throws if two columns share a name.
        /// </summary>
        public Acss_CounsCtrlTimeGroup(System.Data.IDataReader dr)
        {
            System.Collections.Hashtable list = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                list.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(list);
        }

        /// <summary>
        /// An empty table returns an empty list. Each row gets its own Hashtable, so the entities
        /// share no lookup state.
        /// </summary>
        public static System.Collections.Generic.IList<Acss_CounsCtrlTimeGroup> GetList(System.Data.DataTable dt)
        {
            System.Collections.Generic.IList<Acss_CounsCtrlTimeGroup> list
                        = new System.Collections.Generic.List<Acss_CounsCtrlTimeGroup>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable dr = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    dr.Add(col.ColumnName, dt.Rows[i][col.ColumnName]);
                }
                list.Add(new Acss_CounsCtrlTimeGroup(dr));
            }
            return list;
        }

        /// <summary>
        /// Each column is guarded separately. A missing key (null.ToString) throws. A DBNull prints
        /// as an empty string, which makes Convert.ToInt32 or ToDateTime throw. In both cases the
        /// property keeps its previous value, which is 0 or DateTime.MinValue on a new object.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                this.AutoID = System.Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                this.GroupID = System.Convert.ToInt32(dr["GroupID"].ToString());
            }
            catch
            {
            }
            try
            {
                // A database null arrives here as an empty string, not as null.
                this.GroupName = dr["GroupName"].ToString();
            }
            catch
            {
            }
            try
            {
                this.ControllerNo = dr["ControllerNo"].ToString();
            }
            catch
            {
            }
            try
            {
                this.ControllerName = dr["ControllerName"].ToString();
            }
            catch
            {
            }
            try
            {
                this.COperID = System.Convert.ToInt32(dr["COperID"].ToString());
            }
            catch
            {
            }
            try
            {
                this.CDateTime = System.Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                this.LMOperID = System.Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch
            {
            }
            try
            {
                this.LMDateTime = System.Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch
            {
            }
        }
	}
}
