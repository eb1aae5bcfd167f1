// Written for the build: the door/controller view row as the access business layer reads it, that is the
// MELTERIA.Entity view row (067) plus the door's linked room (SameRoomID) and its display text.
namespace ALROREN.AM.Entity
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;

	[Serializable]
	public class VW_Acss_DoorSet_Controller : MELTERIA.Entity.VW_Acss_DoorSet_Controller
	{
		public VW_Acss_DoorSet_Controller() { }

		public VW_Acss_DoorSet_Controller(Hashtable dr) : base(dr)
		{
			SameRoomID = dr["SameRoomID"] == null || dr["SameRoomID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SameRoomID"]);
		}

		public static new IList<VW_Acss_DoorSet_Controller> GetList(DataTable dt)
		{
			IList<VW_Acss_DoorSet_Controller> list = new List<VW_Acss_DoorSet_Controller>();
			foreach (DataRow row in dt.Rows)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					ht.Add(dc.ColumnName, row[dc.ColumnName]);
				}
				list.Add(new VW_Acss_DoorSet_Controller(ht));
			}
			return list;
		}

		public virtual int SameRoomID { get; set; }

		public virtual string SameRoomIDStr { get; set; }
	}
}
