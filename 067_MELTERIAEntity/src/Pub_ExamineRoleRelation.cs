/*
 * Entity holding three integers, AutoID, RoleID and OperID, which can be built empty, from a
 * Hashtable, or from the current row of an IDataReader. Both non-empty paths feed a Hashtable
 * keyed by column name into ConvertEntity. GetList does the same for each row of a DataTable and
 * returns the entities in row order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
	[Serializable]
	public class Pub_ExamineRoleRelation
	{
		#region Model

		private int _autoid;
		public virtual int AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}
		private int _roleid;
		public virtual int RoleID
		{
			get { return _roleid; }
			set { _roleid = value; }
		}
		private int _operid;
		public virtual int OperID
		{
			get { return _operid; }
			set { _operid = value; }
		}
	
		#endregion

		#region 构造函数
		
		public Pub_ExamineRoleRelation()
		{
			
		}
		
		public Pub_ExamineRoleRelation(Hashtable dr)
		{			
			ConvertEntity(dr);
		}
		
		/// <summary>
		/// Copies only the row the reader is positioned on, so the caller must already have called
		/// Read; a duplicate column name makes Hashtable.Add throw.
		/// </summary>
		public Pub_ExamineRoleRelation(IDataReader dr)
		{
			Hashtable ht=new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)	{
				ht.Add(dr.GetName(i), dr[i]);
			}
			
			ConvertEntity(ht);
		}
		#endregion 构造函数
		#region 静态方法
		
		public static IList<Pub_ExamineRoleRelation> GetList(DataTable dt)
		{
			IList<Pub_ExamineRoleRelation> lstModel = new List<Pub_ExamineRoleRelation>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
					lstModel.Add(new Pub_ExamineRoleRelation(dr));
				}
			
			return lstModel;
		}
		#endregion 静态方法
		
		#region 实体方法
		
		public void ConvertEntity(Hashtable dr)
		{
			
			// Each field is parsed on its own through ToString and Convert.ToInt32. A missing key
			// (null, so ToString throws) or unparseable text such as an empty string is swallowed,
			// and the field keeps its prior value, which is 0 on a new object.
			try{ _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }catch{};
			
			try{ _roleid = Convert.ToInt32(dr["RoleID"].ToString());}catch{};
			
			try{ _operid = Convert.ToInt32(dr["OperID"].ToString()); }catch{};
			
		}
		#endregion 实体方法
	}
}
