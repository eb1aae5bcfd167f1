/*
 * Links a role ID to a resource ID read from an IDataReader record or a DataRow, with an attached
 * Pub_Role_Resource that starts empty rather than loaded from the row.
 */
using System;
using System.Data;
namespace TordeNia.CardSystem.Role.Entity
{
	/// <summary>
	/// Pub_Role_Resource_Relation:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Pub_Role_Resource_Relation
	{
		public Pub_Role_Resource_Relation()
		{}
		#region Model
        public Pub_Role_Resource_Relation(IDataReader dr)
        {
            // Unlike the ConvertEntity methods in the other entities, these casts are unguarded: a
            // missing column, DBNull or a non-int value throws out of the constructor.
            this._roleid = (int)dr["RoleID"];
            this._resourceid = (int)dr["ResourceID"];
            this.Role_Resource = new Pub_Role_Resource();
        }

        public Pub_Role_Resource_Relation(DataRow dr)
        {
            this._roleid = (int)dr["RoleID"];
            this._resourceid = (int)dr["ResourceID"];
            this.Role_Resource = new Pub_Role_Resource();
        }

        private int _roleid;
		private int _resourceid;
		public virtual int RoleID
		{
			set{ _roleid=value;}
			get{return _roleid;}
		}
		public virtual int ResourceID
		{
			set{ _resourceid=value;}
			get{return _resourceid;}
		}
        public Pub_Role_Resource Role_Resource = new Pub_Role_Resource();
		#endregion Model

	}
}
