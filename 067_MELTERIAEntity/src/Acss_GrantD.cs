/*
 * Holds one grant detail row and fills it from a Hashtable, an IDataReader or a DataTable: columns
 * are copied into a Hashtable by name and passed to ConvertEntity. Here ConvertEntity has no
 * per-field try blocks, so any conversion error escapes. One bad row makes the constructor throw,
 * and GetList stops without returning a partial list. CodeID and RoomIDStr are not read from the
 * row.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	/// <summary>
    /// Entity class for Acss_GrantD
	/// </summary>
	[Serializable]
	public class Acss_GrantD
	{
        // Customer code a guest grant row belongs to, read by ALROREN.Monitor.
        public virtual int CodeID { get; set; }

        /// <summary>
        /// 所有房间号，以英文逗号分割
        /// </summary>
        public string RoomIDStr = "";
		#region Variables

			private  int _autoid ;
			private  int _grantid ;
			private  int _ctrlgroupid ;
			private  string _controllerno;
			private  int _doorno ;
			private  int _timegroupid ;
			private  bool _isdeleted ;
			private  int _coperid ;
			private  DateTime _cdatetime ;
			private  int _lmoperid ;
			private  DateTime _lmdatetime ;
		#endregion

		#region Constructors

			/// <summary>
			/// Leaves every field at its type default, with ControllerNo null, whereas
			/// ConvertEntity sets it to empty when the key is missing.
			/// </summary>
			public Acss_GrantD()
			{
			}
            public Acss_GrantD(Hashtable dr)
			{
                ConvertEntity(dr);
			}

            public Acss_GrantD(IDataReader dr)
            {
                Hashtable ht = new Hashtable();
                for (int i = 0; i < dr.FieldCount; i++)
                {
                    ht.Add(dr.GetName(i), dr[i]);
                }
                ConvertEntity(ht);
            }
            public static IList<Acss_GrantD> GetList(System.Data.DataTable dt)
            {
                IList<Acss_GrantD> result = new List<Acss_GrantD>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Hashtable ht = new Hashtable();
                    foreach (System.Data.DataColumn column in dt.Columns)
                    {
                        ht.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                    }
                    result.Add(new Acss_GrantD(ht));
                }

                return result;
            }

            /// <summary>
            /// Every key is read with the exact column name. A missing key returns null from the
            /// Hashtable and falls back to a default, but a DBNull value is not null and makes
            /// Convert throw, except for the last-modified fields, which default as for a missing key.
            /// </summary>
            public void ConvertEntity(Hashtable dr)
            {
                 // A missing AutoID gives 0. A boxed long 7 and the string "7" both convert to 7.
                 _autoid = (null == dr["AutoID"]) ? 0 : Convert.ToInt32(dr["AutoID"]);
                 _grantid = (null == dr["GrantID"]) ? 0 : Convert.ToInt32(dr["GrantID"]);
                 _ctrlgroupid = (null == dr["CtrlGroupID"]) ? 0 : Convert.ToInt32(dr["CtrlGroupID"]);
                 // ControllerNo uses ToString instead of Convert, so a DBNull here yields ""
                 // instead of throwing.
                 _controllerno = ((null == dr["ControllerNo"]) ? string.Empty : (dr["ControllerNo"]).ToString());
                 _doorno = (null == dr["DoorNo"]) ? 0 : Convert.ToInt32(dr["DoorNo"]);
                 _timegroupid = (null == dr["TimeGroupID"]) ? 0 : Convert.ToInt32(dr["TimeGroupID"]);
                 // The && short-circuits, so a missing IsDeleted is false without calling Convert.
                 // A string value must read "True" or "False", in any letter case, or Convert
                 // throws FormatException.
                 _isdeleted = (null != dr["IsDeleted"]) && Convert.ToBoolean(dr["IsDeleted"]);
                 _coperid = (null == dr["COperID"]) ? 0 : Convert.ToInt32(dr["COperID"]);
                 // A missing creation time becomes the local time of this conversion, so two
                 // objects built from the same partial row can hold different values.
                 _cdatetime = (null == dr["CDateTime"]) ? DateTime.Now : Convert.ToDateTime(dr["CDateTime"]);
                 // LMOperID is converted through its string form, so the value must print as an
                 // integer, such as 5 or "5". A decimal 5.0 prints as "5.0" and throws
                 // FormatException.
                 _lmoperid = (null == dr["LMOperID"] || dr["LMOperID"] is DBNull) ? 0 : Convert.ToInt32(dr["LMOperID"].ToString());
                 _lmdatetime = (null == dr["LMDateTime"] || dr["LMDateTime"] is DBNull) ? DateTime.Now : Convert.ToDateTime(dr["LMDateTime"]);
            }

			#endregion

		#region Public Properties
			[Output]
			public virtual int AutoID 
			{
				get {return _autoid;}
		
				set {_autoid= value;}
			}
			
			public virtual int GrantID 
			{
				get {return _grantid;}
				set {_grantid= value;}
			}
			
			public virtual int CtrlGroupID 
			{
				get {return _ctrlgroupid;}
				set {_ctrlgroupid= value;}
			}
			
			public virtual string ControllerNo 
			{
				get {return _controllerno;}
				set {_controllerno= value;}
			}
			
			public virtual int DoorNo 
			{
				get {return _doorno;}
				set {_doorno= value;}
			}
			
			public virtual int TimeGroupID 
			{
				get {return _timegroupid;}
				set {_timegroupid= value;}
			}
					
			public virtual bool IsDeleted 
			{
				get {return _isdeleted;}
				set {_isdeleted= value;}
			}
			
			public virtual int COperID 
			{
				get {return _coperid;}
				set {_coperid= value;}
			}
			
			public virtual DateTime CDateTime 
			{
				get {return _cdatetime;}
				set {_cdatetime= value;}
			}
			
			public virtual int LMOperID 
			{
				get {return _lmoperid;}
				set {_lmoperid= value;}
			}
			
			public virtual DateTime LMDateTime 
			{
				get {return _lmdatetime;}
				set {_lmdatetime= value;}
			}
		#endregion
	}
}
