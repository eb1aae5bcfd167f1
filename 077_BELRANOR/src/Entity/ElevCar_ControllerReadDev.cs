/*
 * Builds a reader-device entity from one row of data supplied as an IDataReader, DataRow,
 * Hashtable or DataTable, and copies it into a ControllerReadDevDto. Every constructor except the
 * empty one ends in ToEntity, which reads each column by name, then lets ToBaseEntity fill the
 * inherited fields from the same source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using BELRANOR.Util.Exceptions;
using BELRANOR.Dto;

namespace BELRANOR.Entity
{
	/// <summary>
	/// ElevCar_ControllerReadDev Entity Class
	/// </summary>
	public class  ElevCar_ControllerReadDev:Entity
	{
		public ElevCar_ControllerReadDev()
		{
		}

		public ElevCar_ControllerReadDev(IDataReader dr)            
		{
			Hashtable hash = new Hashtable();
			for (int index = 0; index < dr.FieldCount; index++)
			{
				// Hashtable.Add throws on a repeated column name, such as two joined columns with
				// the same name; this happens before ToEntity, so that error is not wrapped in
				// ConvertToEntityException.
				hash.Add(dr.GetName(index), dr[index]);
			}
			ToEntity(hash);
		}

		public ElevCar_ControllerReadDev(DataRow dr)
		{
			ToEntity(dr);
		}

		public ElevCar_ControllerReadDev(Hashtable dt)
		{
			ToEntity(dt);
		}

		/// <summary>
		/// 读卡器编号
		///</summary>
		public string ReadNo {get;set;}

		/// <summary>
		/// 读卡器名称
		///</summary>
		public string ReadName {get;set;}

		/// <summary>
		/// 控制器编号
		///</summary>
		public string ControllerNo {get;set;}

		/// <summary>
		/// 控制器ID
		///</summary>
		public int ControllerReadId {get;set;}

		/// <summary>
		/// 楼层ID
		///</summary>
		public int? FloorId {get;set;}

		/// <summary>
		/// 电梯ID
		///</summary>
		public int? ElevId {get;set;}

		/// <summary>
		/// 读卡器位置
		///</summary>
		public string ReadPlace {get;set;}

		#region AE
		/// <summary>
		/// Typed as dynamic so one method can index either a Hashtable or a DataRow by column name;
		/// any failure inside is rethrown as ConvertToEntityException carrying only the message.
		/// </summary>
		private void ToEntity(dynamic data)
		{
			try
			{

				ReadNo = data["ReadNo"] is DBNull ? "" : data["ReadNo"].ToString();
				ReadName = data["ReadName"] is DBNull ? "" : data["ReadName"].ToString();
				ControllerNo = data["ControllerNo"] is DBNull ? "" : data["ControllerNo"].ToString();
				ControllerReadId = data["ControllerReadId"] is DBNull ? 0 : Convert.ToInt32(data["ControllerReadId"]);
				// DBNull becomes 0, not null, even though the property is nullable; a value of
				// "12" is stringified and parsed to 12.
				FloorId = data["FloorId"] is DBNull ? 0 : Convert.ToInt32(data["FloorId"].ToString());
				ElevId = data["ElevId"] is DBNull ? 0 : Convert.ToInt32(data["ElevId"].ToString());
				ReadPlace = data["ReadPlace"] is DBNull ? "" : data["ReadPlace"].ToString();
				// Runs after this class's own fields, against the same row.
				ToBaseEntity(data);
			}
			catch (Exception ex){ throw new ConvertToEntityException(ex.Message); }
		}
		#endregion

        #region Linq
		/// <summary>
		/// DataTable转类的集合
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
        public static IList<ElevCar_ControllerReadDev> DtToList(DataTable dt)
        {
            IList<ElevCar_ControllerReadDev> list = new List<ElevCar_ControllerReadDev>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable rowValues = new Hashtable();
                // Each row is copied into its own Hashtable and passed to the Hashtable
                // constructor; an empty table yields an empty list.
                foreach (DataColumn dc in dt.Columns)
                {
                    rowValues.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new ElevCar_ControllerReadDev(rowValues));
            }
            return list;
        }
		/// <summary>
		/// 将类转成Dto传输类
		/// </summary>
		/// <returns>Dto</returns>
		public ControllerReadDevDto ToDto()
		{
			ControllerReadDevDto dto=new ControllerReadDevDto();
			
			// AutoId is not declared in this class and comes from the Entity base.
			dto.AutoId=AutoId;
				dto.ReadNo=ReadNo;
				dto.ReadName=ReadName;
				dto.ControllerNo=ControllerNo;
				dto.ControllerReadId=ControllerReadId;
				dto.FloorId=FloorId;
				dto.ElevId=ElevId;
				dto.ReadPlace=ReadPlace;
			
			return dto;
		}
        #endregion

    }
}
