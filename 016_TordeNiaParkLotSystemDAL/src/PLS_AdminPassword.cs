/*
 * Reads, overwrites and resets the admin password kept in PLS_AdminPassword, and empties a fixed
 * set of tables in one batch. Update and GetModel treat the table as a single-row store, and
 * DataBaseInit leaves exactly one row in it, so GetModel finds a value afterwards.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_AdminPassword
    /// </summary>
    public class PLS_AdminPassword:IPLS_AdminPassword
    {

        #region  BasicMethod
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.PLS_AdminPassword model)
        {
            // The statement has no where clause, so every row in the table gets the new password.
            // The method returns true when at least one row changed, so an empty table yields
            // false.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update PLS_AdminPassword set ");
            strSql.Append("Password=@Password");
            // The parameter is declared VarChar with size 20, so ADO.NET sends at most 20
            // characters of a longer string.
            SqlParameter[] parameters = {
					new SqlParameter("@Password", SqlDbType.VarChar,20)			};
            parameters[0].Value = model.Password;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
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
        public Entity.PLS_AdminPassword GetModel()
        {
            StringBuilder strSql = new StringBuilder();
            // With no order by, top 1 returns whichever row the server reads first. On an empty
            // table the reader yields no row, and null is returned after the reader is disposed.
            strSql.Append("select  top 1 ");
            strSql.Append("Password ");
            strSql.Append(" from PLS_AdminPassword ");
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
            {
                if (dr.Read())
                {
                    return new Entity.PLS_AdminPassword(dr);
                }
            }
            return null;
        }

        public bool DataBaseInit()
        {
            // The 20 truncate statements and the final insert are passed to ExecuteSqlTran as one
            // list.
            List<string> sDeleteSQL = new List<string>();
            sDeleteSQL.Add("truncate table PLS_AreaInfo");
            sDeleteSQL.Add("truncate table PLS_LedInfo");
            sDeleteSQL.Add("truncate table PLS_MapInfo");
            sDeleteSQL.Add("truncate table PLS_NodeDownStatus");
            sDeleteSQL.Add("truncate table PLS_NodeInfo");
            sDeleteSQL.Add("truncate table PLS_ParkLotInfo");
            sDeleteSQL.Add("truncate table PLS_ParkLotLed");
            sDeleteSQL.Add("truncate table PLS_ParkLotStatus");
            sDeleteSQL.Add("truncate table PLS_ProbeInfo");
            sDeleteSQL.Add("truncate table PLS_AdminPassword");
            sDeleteSQL.Add("truncate table PLS_Report");
            sDeleteSQL.Add("truncate table PLS_List");
            sDeleteSQL.Add("truncate table PLS_ParkInfo");
            sDeleteSQL.Add("truncate table PLS_SwitchInfo");
            sDeleteSQL.Add("truncate table PLS_MapRoad");
            sDeleteSQL.Add("truncate table PLS_Terminal");
            sDeleteSQL.Add("truncate table PLS_ParkLotDetectionDev");
            sDeleteSQL.Add("truncate table PLS_ParkSimilitude");
            sDeleteSQL.Add("truncate table PLS_CarLocalizer");
            sDeleteSQL.Add("truncate table PLS_ParkLotDetectionDevItem");

            // This insert must stay after the truncate of PLS_AdminPassword, or it would be
            // removed along with the rest of that table.
            sDeleteSQL.Add("insert into PLS_AdminPassword(Password) values('247CD106204256D8')");

            int rows = DbHelperSQL.ExecuteSqlTran(sDeleteSQL);
            // The method returns false only when ExecuteSqlTran returns -20 or less.
            if (rows > -20)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        #endregion  BasicMethod
    }
}
