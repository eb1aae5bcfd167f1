/*
 * Stores and reads map records in Pub_MonMapInfo through DbHelperMSSQL. Each record pairs a MapNo
 * and MapName with image bytes, an image path and a DeviceStructID. Exists runs inline SQL to
 * check a MapName within one DeviceStructID, while every write and single-row read calls a
 * Pub_MonMapInfo_ stored procedure and paging uses the shared Pageation procedure. Add returns the
 * AutoID the procedure writes to an output parameter. Update and Delete report success only when
 * the helper's out value is above zero.
 */
using MELTERIA.Entity;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace MELTERIA.DAL
{
    /// <summary>
    /// Pub_MonMapInfo
    /// </summary>
    public class Pub_MonMapInfo : IPub_MonMapInfo
    {
          #region 自定义
        /// <summary>
        /// 判断表记录是否存在
        /// </summary>
        public bool Exists(string MapName, int DeviceStructID, int AutoID)
        {
            // A name counts as taken only within the same DeviceStructID. For example,
            // Exists("Floor1", 4, 12) counts rows named Floor1 under DeviceStructID 4 other than
            // AutoID 12. An AutoID of 0 or less compares against all of them.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_MonMapInfo");
            strSql.Append(" where MapName=@MapName and DeviceStructID=@DeviceStructID ");
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            // SqlClient binds named parameters by name, so this array's order need not follow the
            // order of the markers in the query text.
            SqlParameter[] parameters = {
					new SqlParameter("@DeviceStructID", System.Data.SqlDbType.Int,4),
					new SqlParameter("@MapName", System.Data.SqlDbType.VarChar,100)
                              
                                        };

            parameters[0].Value = DeviceStructID;
            parameters[1].Value = MapName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        public Int32 Add(MELTERIA.Entity.Pub_MonMapInfo model)
        {
            int outvalue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", System.Data.SqlDbType.Int,4),
					new SqlParameter("@MapNo", System.Data.SqlDbType.VarChar,20),
					new SqlParameter("@MapName", System.Data.SqlDbType.VarChar,100),
					new SqlParameter("@ImgData", System.Data.SqlDbType.Image),
					new SqlParameter("@DeviceStructID", System.Data.SqlDbType.Int,4),
					new SqlParameter("@ImgPath", System.Data.SqlDbType.VarChar,256)};
            // parameters[0] is made an output before the call so the new AutoID can be read back
            // afterwards. The other five fields are inputs.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.MapName;
            // ImgData is declared as the Image type with no size, so the size comes from the byte
            // array assigned to it.
            parameters[3].Value = model.ImgData;
            parameters[4].Value = model.DeviceStructID;
            parameters[5].Value = model.ImgPath;
            DbHelperMSSQL.RunProcedure("Pub_MonMapInfo_ADD", parameters, out outvalue);
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_MonMapInfo model)
        {
            int outvalue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", System.Data.SqlDbType.Int,4),
					new SqlParameter("@MapNo", System.Data.SqlDbType.VarChar,20),
					new SqlParameter("@MapName", System.Data.SqlDbType.VarChar,100),
					new SqlParameter("@ImgData", System.Data.SqlDbType.Image),
					new SqlParameter("@DeviceStructID", System.Data.SqlDbType.Int,4),
					new SqlParameter("@ImgPath", System.Data.SqlDbType.VarChar,256)};
            // Update matches on model.AutoID and resends every field, image bytes included.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.MapName;
            parameters[3].Value = model.ImgData;
            parameters[4].Value = model.DeviceStructID;
            parameters[5].Value = model.ImgPath;
            DbHelperMSSQL.RunProcedure("Pub_MonMapInfo_Update", parameters, out outvalue);
            // Any positive outvalue means success, and zero or less returns false.
            if (outvalue > 0)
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
        public bool Delete(int AutoID)
        {
            int outvalue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", System.Data.SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            // Deletes one map by AutoID, with the same positive-outvalue rule as Update.
            DbHelperMSSQL.RunProcedure("Pub_MonMapInfo_Delete", parameters, out outvalue);
            if (outvalue > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
        #region 自动生成
        /// <summary>
        /// Returns the first row as an entity built from the reader, or null when none is found.
        /// </summary>
        public MELTERIA.Entity.Pub_MonMapInfo GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", System.Data.SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_MonMapInfo_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Pub_MonMapInfo(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads all maps, image data included, into a list that is empty rather than null when
        /// there are none.
        /// </summary>
        public IList<MELTERIA.Entity.Pub_MonMapInfo> GetList()
        {
            SqlParameter[] parameters = {
											};
            IList<MELTERIA.Entity.Pub_MonMapInfo> list = new List<MELTERIA.Entity.Pub_MonMapInfo>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_MonMapInfo_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new MELTERIA.Entity.Pub_MonMapInfo(dr));
                }
            }
            return list;
        }

        public IList<MELTERIA.Entity.Pub_MonMapInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null or blank Where becomes " where 2>1 ", so the condition always carries its own
            // where keyword and matches every row by default.
            if (Where == null || Where.Trim().Length == 0)
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", System.Data.SqlDbType.Int,4),
					new SqlParameter("@PageIndex", System.Data.SqlDbType.Int,4),
					new SqlParameter("@Condition", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", System.Data.SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", System.Data.SqlDbType.VarChar,8000)
					};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_MonMapInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // AutoID is passed as @TableID, as in the Elev_RoomManage paging.
            parameters[6].Value = "AutoID";
            DataSet data = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.Pub_MonMapInfo> list = new List<MELTERIA.Entity.Pub_MonMapInfo>();
            // Page rows come from Tables[0], and the total comes from the first cell of Tables[1].
            // With a null DataSet the list is empty and RecordCount keeps its incoming value.
            if (data != null)
            {
                if (data.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Pub_MonMapInfo.GetList(data.Tables[0]);
                }
                RecordCount = Convert.ToInt32(data.Tables[1].Rows[0][0].ToString());
            }
            return list;

        }

        #endregion
    }


}
