/*
 * Keeps parking-lot status rows in step with their detection devices and lists the rows whose
 * Status is zero. Update reaches its targets through the PLS_ParkLotDetectionDevitem link table
 * instead of matching DevNo directly, while GetList applies a fixed filter; both go through
 * DbHelperSQL.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using System.Data;
using System.Text;
using TordeNia.ParkLotSystem.Entity;
namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_ParkLotStatus_Dev
    /// </summary>
    public class PLS_ParkLotStatus_Dev : IPLS_ParkLotStatus_Dev
    {

        #region  BasicMethod

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus_Dev model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkLotStatus_Dev set ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" ImgDataPath = @ImgDataPath  ");
            // Takes two hops through the link table: it finds the devices linked to the lot number
            // given as @DevNo, then every lot linked to those devices, and updates all of them.
            // For example, if lot P1 uses device D1 and D1 also covers P2, both P1 and P2 get the
            // new Status and ImgDataPath.
            strSql.Append(" where DevNo in (select parklotno from PLS_ParkLotDetectionDevitem where devno in( select devno  from PLS_ParkLotDetectionDevitem where parklotno=@DevNo)) ");
            SqlParameter[] parameters = {
					new SqlParameter("@DevNo", SqlDbType.VarChar,20),
					new SqlParameter("@Status", SqlDbType.Int,4),
                    new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128)
			};
            parameters[0].Value = model.DevNo;
            parameters[1].Value = model.Status;
            parameters[2].Value = model.ImgDataPath;
    
            // Returns true when at least one row changed; a lot with no link rows updates nothing
            // and returns false.
            int result = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus_Dev> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            // Only rows with Status equal to zero are returned, in no particular order.
            strSql.Append("select  * from  PLS_ParkLotStatus_Dev where Status=0 ");   
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus_Dev> list = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus_Dev>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    list.Add(new TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus_Dev(dr));
                }
            }
            return list;
        }

        #endregion  BasicMethod

    } // end class
} // end namepace
