// Entity written for the build: the data-access class Acss_TimeSectStateGroup and its business layer use it; its columns are the ones they read and write.
namespace ALROREN.AM.Entity
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Record of one named group of door time-section states.
	/// </summary>
	[Serializable]
	public class Acss_TimeSectStateGroup
	{
		public Acss_TimeSectStateGroup(){}

		public Acss_TimeSectStateGroup(Hashtable dr){
			ConvertEntity(dr);
		}

		public Acss_TimeSectStateGroup(IDataReader dr){
			Hashtable drNew = new Hashtable();
			for(int i=0;i<dr.FieldCount;i++){
				drNew.Add(dr.GetName(i),dr[i] == DBNull.Value?null:dr[i]);
			}
			ConvertEntity(drNew);
		}

		public static IList<Acss_TimeSectStateGroup> GetList(DataTable dt){
			IList<Acss_TimeSectStateGroup> list = new List<Acss_TimeSectStateGroup>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName] == DBNull.Value ? null : dt.Rows[i][dc.ColumnName]);
				}
				list.Add(new Acss_TimeSectStateGroup(dr));
			}
			return list;
		}

		public void ConvertEntity(Hashtable dr){
			this.AutoID = dr["AutoID"] == null ? 0 : Convert.ToInt32(dr["AutoID"]);
			this.GroupName = dr["GroupName"] == null ? string.Empty : dr["GroupName"].ToString();
			this.Remark = dr["Remark"] == null ? string.Empty : dr["Remark"].ToString();
		}

		[Output]
		public virtual int AutoID { get; set; }
		public virtual string GroupName { get; set; }
		public virtual string Remark { get; set; }
	}
}
