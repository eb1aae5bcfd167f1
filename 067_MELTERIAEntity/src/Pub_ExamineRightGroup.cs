/*
 * Builds records linking a permission group to a module, either from one data-reader row or from
 * every row of a DataTable. Both paths first copy the row into a Hashtable keyed by column name
 * and then pass it to ConvertEntity, which fills the four fields column by column.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	/// <summary>
	/// 实体类Pub_ExamineRightGroup(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Pub_ExamineRightGroup {
		#region constructor functions
		public Pub_ExamineRightGroup() {}
		public Pub_ExamineRightGroup(Hashtable dr) {
			ConvertEntity(dr);
		}
		public Pub_ExamineRightGroup(IDataReader dr) {
			Hashtable dr1 = new System.Collections.Hashtable();
			// Only the reader's current row is copied, so the caller must already have advanced
			// the reader. Hashtable.Add throws if a column name repeats, so a query that returns
			// two columns with the same name fails here.
			for (int i = 0; i < dr.FieldCount; ++i) {
				dr1.Add(dr.GetName(i), dr[i]); 
			}
			ConvertEntity(dr1);
		}
		#endregion
		
		#region public static functions
		///<summary>
		///根据DataTable,返回Pub_ExamineRightGroup列表
		///</summary>
		///<param name="dt">DataTable</param>
		///<returns></returns>
		public static IList<Pub_ExamineRightGroup> GetList(DataTable dt) {
			IList<Pub_ExamineRightGroup> listpub_examinerightgroup = new List<Pub_ExamineRightGroup>();
			// Makes one entity per row, in row order; an empty table gives an empty list.
			for(int i = 0;i < dt.Rows.Count;i++){			
				Hashtable hs = new System.Collections.Hashtable();
				foreach (DataColumn dc in dt.Columns) {
					hs.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				listpub_examinerightgroup.Add(new Pub_ExamineRightGroup(hs));
			}
			return listpub_examinerightgroup;
		}
		#endregion
		
		#region private functions
		public void ConvertEntity(Hashtable dr) {
			// Each column converts on its own. A missing column (null, so ToString throws) or a
			// DBNull (empty text, so the parse fails) leaves only that field at 0 or false.
			try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); } catch {}
			try { _grantid = Convert.ToInt32(dr["GrantID"].ToString()); } catch {}
			try { _moduleid = Convert.ToInt32(dr["ModuleID"].ToString()); } catch {}
			// The text is parsed, so a bool value "True" converts, but a stored 1 becomes "1" and
			// leaves IsCheck false.
			try { _ischeck = Convert.ToBoolean(dr["IsCheck"].ToString()); } catch {}
		}
		#endregion
		
		#region model
		private int _autoid;
		private int _grantid;
		private int _moduleid;
		private bool _ischeck;

		/// <summary>
		/// 主键
		/// </summary>
		public virtual int AutoID {
			get { return _autoid; }
			set { _autoid = value; }
		}
		/// <summary>
		/// 权限组ID
		/// </summary>
		public virtual int GrantID {
			get { return _grantid; }
			set { _grantid = value; }
		}
		/// <summary>
		/// 模块
		/// </summary>
		public virtual int ModuleID {
			get { return _moduleid; }
			set { _moduleid = value; }
		}
		/// <summary>
		/// 是否选中
		/// </summary>
		public virtual bool IsCheck {
			get { return _ischeck; }
			set { _ischeck = value; }
		}
		#endregion
	}
}
