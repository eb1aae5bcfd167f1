/*
 * Holds one elevator active-layer record and fills it, like the other entities, from a Hashtable,
 * from a reader's current row, or from each row of a DataTable, all routed through ConvertEntity.
 * Numeric columns are parsed from text inside per-field try blocks. The two string columns are
 * cast directly, so they treat null and DBNull differently from string fields loaded with
 * ToString.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

using MELTERIA;
using MELTERIA.Unity;

namespace MELTERIA.Entity
{	
	/// <summary>
	/// 业务名：Elev_ActiveLayer的业务实体
	/// </summary>
	[Serializable]
	public class Elev_ActiveLayer

	{

		public Elev_ActiveLayer(){}
		/// <summary>
		/// 用HashTable的值初始化实体
		/// </summary>
		/// <param name="dr">提供实体映像的数据表</param>
		public Elev_ActiveLayer(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		
		/// <summary>
		/// 用IDataReader的值初始化实体
		/// </summary>
		/// <param name="dr">提供实体映像的数据库读取器</param>
		public Elev_ActiveLayer(IDataReader dr)
		{           
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
			{
               // A repeated column name makes Hashtable.Add throw ArgumentException here, before
               // ConvertEntity runs.
               ht.Add(dr.GetName(i), dr[i]);
             }
             ConvertEntity(ht);

		}
		
		/// <summary>
		/// 用IList列表实体
		/// </summary>
		/// <param name="dt">提供列表映像的数据表</param>
		public static IList<Elev_ActiveLayer> GetList(DataTable dt)
		{
			// One entity per row in row order; an empty table gives an empty list.
			IList<Elev_ActiveLayer> temp = new List<Elev_ActiveLayer>();  
			for (int i = 0; i < dt.Rows.Count; i++)
			{
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);


                temp.Add(new Elev_ActiveLayer(ht));
			}
			return temp;
		}
		
		/// <summary>
		/// 用Hashtable的值初始化实体
		/// </summary>
		/// <param name="dr">提供实体映像的数据集中表结构的HashTable</param>
		public void ConvertEntity(Hashtable dr)
		{
			  // Integer fields: a boxed 3 becomes "3" and then 3. A DBNull or missing value throws
			  // inside the try, and the field keeps its previous value, which is 0 on a new
			  // entity.
			  try { _autoid = Convert.ToInt32(dr["AutoID"].ToString());} catch {}
              try { _activeLayer = Convert.ToInt32(dr["ActiveLayer"].ToString());} catch {}
              // The direct cast differs from ToString. A missing key yields null without an
              // exception, so ControllerNo is overwritten with null. DBNull throws
              // InvalidCastException and leaves the previous value, where ToString would have
              // given an empty string.
              try { _controllerno = (string)dr["ControllerNo"];} catch {}
              try { _activeLayerDescription = (string)dr["ActiveLayerDescription"];} catch {}
              try { _floorNumber = Convert.ToInt32(dr["FloorNumber"].ToString());} catch {}
              try { _cellID = Convert.ToInt32(dr["CellID"].ToString());} catch {}
              try { _grantId = Convert.ToInt32(dr["GrantID"].ToString());} catch {}
              try { _operatType = Convert.ToInt32(dr["OperatType"].ToString());} catch {}
		}
				#region 业务字段
				private int _autoid;
				///	<summary>
				///	自动编号
                ///	Int 4 
				///	</summary>
		public virtual int AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}
				
				
				private int _cellID;
				///	<summary>
				///	分部
                ///	Int 4 
				///	</summary>
		public virtual int CellID
		{
			get { return _cellID; }
			set { _cellID = value; }
		}
				
				
				private string _activeLayerDescription;
				///	<summary>
				///	
                ///	WChar 20
				///	</summary>
		public virtual string ActiveLayerDescription
		{
			get { return _activeLayerDescription; }
			set { _activeLayerDescription = value; }
		}
				
				
				private string _controllerno;
				///	<summary>
				///	
                ///	WChar 20
				///	</summary>
		public virtual string ControllerNo
		{
			get { return _controllerno; }
			set { _controllerno = value; }
		}
				
				
				private int _activeLayer;
				///	<summary>
				///	
                ///	Int 4 
				///	</summary>
		public virtual int ActiveLayer
		{
			get { return _activeLayer; }
			set { _activeLayer = value; }
		}
				
				
				private int _floorNumber;
				///	<summary>
				///	
                ///	Int 4 
				///	</summary>
		public virtual int FloorNumber
		{
			get { return _floorNumber; }
			set { _floorNumber = value; }
		}
				
				
				private int _grantId;
				///	<summary>
				///	
                ///	Int 4 
				///	</summary>
		public virtual int GrantID
		{
			get { return _grantId; }
			set { _grantId = value; }
		}
				
				
				private int _operatType;
				///	<summary>
				///	
                ///	Int 4 
				///	</summary>
		public virtual int OperatType
		{
			get { return _operatType; }
			set { _operatType = value; }
		}

        #endregion
	}
}
