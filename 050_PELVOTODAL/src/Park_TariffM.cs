using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections.Generic;
namespace PELVOTO.DAL
{
    public class Park_TariffM:IPark_TariffM
    {
		
		public bool Exists()
		{
			return false;
		}


      
		
		public int  Add(PELVOTO.Entity.Park_TariffM model)
		{
            int _result = 0;
			SqlParameter[] parameters={
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@ChargeUnit", SqlDbType.SmallInt,2),
					new SqlParameter("@CarType", SqlDbType.SmallInt,2),
					new SqlParameter("@ChargeMode", SqlDbType.SmallInt,2),
					new SqlParameter("@TimeJumpMode", SqlDbType.SmallInt,2),
					new SqlParameter("@FreeParkingMinute", SqlDbType.SmallInt,2),
					new SqlParameter("@FreeLeaveMinute", SqlDbType.SmallInt,2),
					new SqlParameter("@Midnight", SqlDbType.DateTime),
					new SqlParameter("@StayOver", SqlDbType.SmallInt,2),
					new SqlParameter("@WeekEnd", SqlDbType.Char,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@IsOverDay", SqlDbType.SmallInt,2),
                    new SqlParameter("@MaxCharge", SqlDbType.Int,4),
					new SqlParameter("@LastGenTime", SqlDbType.DateTime),
					new SqlParameter("@Generated", SqlDbType.Bit,1),
					new SqlParameter("@UploadStatus",SqlDbType.SmallInt,2),
					new SqlParameter("@NotUseMax24H",SqlDbType.Bit,1)
                };
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.AreaNo;
			parameters[2].Value = model.ChargeUnit;
			parameters[3].Value = model.CarType;
			parameters[4].Value = model.ChargeMode;
			parameters[5].Value = model.TimeJumpMode;
			parameters[6].Value = model.FreeParkingMinute;
			parameters[7].Value = model.FreeLeaveMinute;
			parameters[8].Value = model.Midnight;
			parameters[9].Value = model.StayOver;
			parameters[10].Value = model.WeekEnd;
			parameters[11].Value = model.Remark;
			parameters[12].Value = model.COperID;
			parameters[13].Value = model.CDateTime;
			parameters[14].Value = model.LMOperID;
			parameters[15].Value = model.LMDateTime;
            parameters[16].Value = model.IsOverDay;
            parameters[17].Value = model.MaxCharge;
			parameters[18].Value = model.LastGenTime;
			parameters[19].Value = model.Generated;
			parameters[20].Value = model.UploadStatus;
			parameters[21].Value = model.NotUseMax24H;

			DbHelperMSSQL.RunProcedure("Park_TariffM_ADD", parameters, ref _result);
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_TariffM model)
		{

            int _result = 0;
			SqlParameter[] parameters={
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@ChargeUnit", SqlDbType.SmallInt,2),
					new SqlParameter("@CarType", SqlDbType.SmallInt,2),
					new SqlParameter("@ChargeMode", SqlDbType.SmallInt,2),
					new SqlParameter("@TimeJumpMode", SqlDbType.SmallInt,2),
					new SqlParameter("@FreeParkingMinute", SqlDbType.SmallInt,2),
					new SqlParameter("@FreeLeaveMinute", SqlDbType.SmallInt,2),
					new SqlParameter("@Midnight", SqlDbType.DateTime),
					new SqlParameter("@StayOver", SqlDbType.SmallInt,2),
					new SqlParameter("@WeekEnd", SqlDbType.Char,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@IsOverDay", SqlDbType.SmallInt,2),
					new SqlParameter("@MaxCharge", SqlDbType.Int,4),
					new SqlParameter("@LastGenTime", SqlDbType.DateTime),
					new SqlParameter("@Generated", SqlDbType.Bit,1),
					new SqlParameter("@UploadStatus",SqlDbType.SmallInt,2),
                    new SqlParameter("@NotUseMax24H",SqlDbType.Bit,1)
            };
			parameters[0].Value = model.TariffID;
			parameters[1].Value = model.AreaNo;
			parameters[2].Value = model.ChargeUnit;
			parameters[3].Value = model.CarType;
			parameters[4].Value = model.ChargeMode;
			parameters[5].Value = model.TimeJumpMode;
			parameters[6].Value = model.FreeParkingMinute;
			parameters[7].Value = model.FreeLeaveMinute;
			parameters[8].Value = model.Midnight;
			parameters[9].Value = model.StayOver;
			parameters[10].Value = model.WeekEnd;
			parameters[11].Value = model.Remark;
			parameters[12].Value = model.COperID;
			parameters[13].Value = model.CDateTime;
			parameters[14].Value = model.LMOperID;
			parameters[15].Value = model.LMDateTime;
			parameters[16].Value = model.IsOverDay;
			parameters[17].Value = model.MaxCharge;
			parameters[18].Value = model.LastGenTime;
			parameters[19].Value = model.Generated;
			parameters[20].Value = model.UploadStatus;
			parameters[21].Value = model.NotUseMax24H;

			DbHelperMSSQL.RunProcedure("Park_TariffM_Update", parameters, ref _result);
            if (_result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}

		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TariffID)
		{

            int _result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.SmallInt)	};
			parameters[0].Value = TariffID;

			DbHelperMSSQL.RunProcedure("Park_TariffM_Delete", parameters, ref _result);
            if (_result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_TariffM GetModel(int TariffID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.SmallInt)			};
			parameters[0].Value = TariffID;


			using (var dr = DbHelperMSSQL.RunProcedure("Park_TariffM_GetModel", parameters))
			{
			    if (dr.Read())
			    {
			        return new PELVOTO.Entity.Park_TariffM(dr);
			    }
			}
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_TariffM> GetList()
		{
			SqlParameter[] parameters = {};
			IList<PELVOTO.Entity.Park_TariffM> _Entitys = new List<PELVOTO.Entity.Park_TariffM>();
			using (var dr = DbHelperMSSQL.RunProcedure("Park_TariffM_GetList", parameters))
			{
				while (dr.Read())
				{
					_Entitys.Add(new PELVOTO.Entity.Park_TariffM(dr));
				}
			}
			return _Entitys;
		}

		/// <summary>
		/// 获得数据列表
		///</summary>
		///<param name="PageSize">每页几条</param>
		///<param name="PageIndex">第几页</param>
		///<param name="Where">SQL条件</param>
		///<param name="OrderBy">排序</param>
		public IList<PELVOTO.Entity.Park_TariffM> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{			
			if (string.IsNullOrWhiteSpace(Where))
			{
				Where = " where 2>1 ";
			}
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)                    
                    };

			


			parameters[0].Value =PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
            parameters[3].Value = "Park_TariffM"; 
			parameters[4].Value = @"*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "TariffID";
			var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters,"ds");			

			IList<PELVOTO.Entity.Park_TariffM> _Entitys = new List<PELVOTO.Entity.Park_TariffM>();

			if (ds != null)
			{
				if (ds.Tables[0] != null)
				{
					_Entitys = PELVOTO.Entity.Park_TariffM.GetList(ds.Tables[0]);
				}
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}

			return _Entitys;
		}

	  
	}
}
