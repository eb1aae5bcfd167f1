/*
 * Reads and writes rows of the PLS_ParkLotDetectionDev table through the static DbHelperSQL
 * helper, for a parking-lot system's detection devices that each have an IP, credentials, a map
 * and up to two parking-lot numbers. Most methods build parameterised SQL, run it once, and map a
 * reader or DataSet row back to the entity, returning null or an empty list when nothing matches.
 * The duplicate checks take an optional DevNo so a record being edited does not collide with
 * itself. Several lookups rank devices by their IP with the dots removed and read as a number,
 * which lets a caller walk a map's devices in IP order and find the next one whose parking-lot
 * slots are still unfilled. Delete is the only multi-statement operation and runs as one
 * transaction list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.DAL
{
	/// <summary>
	/// 数据访问类:PLS_ParkLotDetectionDev
	/// </summary>
	public class PLS_ParkLotDetectionDev:IPLS_ParkLotDetectionDev
	{
        #region 扩展方法



        /// <summary>
        /// 根据FullName字段判断该探测器是否存在
        /// </summary>
        /// <param name="FullName">探测器名称</param>
        /// <param name="DevNo">排除的探测器</param>
        /// <returns></returns>
        public bool ExistsFullName(string FullName, string DevNo)
        {
            // Counts devices with this FullName, passing the query to DbHelperSQL.Exists; when
            // DevNo is given, that device is left out so an edit can keep its own name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_ParkLotDetectionDev");
            strSql.Append(" where ");
            strSql.Append(" FullName = @FullName  ");
            // A null, empty or whitespace DevNo means no exclusion, which is the case for a new
            // device that has no number yet.
            if (!string.IsNullOrWhiteSpace(DevNo))
            {
                strSql.Append(" and DevNo <> @DevNo  ");
            }
           // Both parameters are always supplied even when the SQL has no @DevNo, so the array
           // layout does not depend on the branch above.
           SqlParameter[] parameters = {
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@DevNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = FullName;
            // A null DevNo is sent as DBNull; it is only read by the SQL when the exclusion clause
            // was appended.
            parameters[1].Value = (object)DevNo ?? DBNull.Value;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 根据IP字段判断该探测器是否存在
        /// </summary>
        /// <param name="IP">探测器IP</param>
        /// <param name="DevNo">排除的探测器</param>
        /// <returns></returns>
        public bool ExistsIP(string IP, string DevNo)
        {
            // Same duplicate check as ExistsFullName but on the IP column, again excluding the
            // device named by DevNo when one is given.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_ParkLotDetectionDev");
            strSql.Append(" where ");
            strSql.Append(" IP = @IP  ");
            if (!string.IsNullOrWhiteSpace(DevNo))
            {
                strSql.Append(" and DevNo <> @DevNo  ");
            }
            // IP is declared as VarChar 15, the length of the longest dotted IPv4 text such as
            // 255.255.255.255.
            SqlParameter[] parameters = {
					new SqlParameter("@IP", SqlDbType.VarChar,15),
					new SqlParameter("@DevNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = IP;
            parameters[1].Value = (object)DevNo ?? DBNull.Value;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev model)
        {
            // Inserts one device row with all sixteen columns; From and To are bracketed because
            // they are SQL keywords.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_ParkLotDetectionDev(");
            strSql.Append("DevNo,FullName,IP,UserName,PW,Port,ParkLotNo1,ParkLotNo2,AreaNo,GroupNo,MapNo,[From],[To],IsGroupDev,EnablePlaneParkingGuidance,[Mac]");
            strSql.Append(") values (");
            strSql.Append("@DevNo,@FullName,@IP,@UserName,@PW,@Port,@ParkLotNo1,@ParkLotNo2,@AreaNo,@GroupNo,@MapNo,@From,@To,@IsGroupDev,@EnablePlaneParkingGuidance,@Mac");
            strSql.Append(") ");
            // Parameter positions must match the value assignments below index by index; adding a
            // column means updating the column list, the values list, this array and the
            // assignments together.
            SqlParameter[] parameters = {
					new SqlParameter("@DevNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@IP", SqlDbType.VarChar,15),
					new SqlParameter("@UserName", SqlDbType.VarChar,32),
					new SqlParameter("@PW", SqlDbType.VarChar,16),
					new SqlParameter("@Port", SqlDbType.Int,4),
					new SqlParameter("@ParkLotNo1", SqlDbType.VarChar,20),
					new SqlParameter("@ParkLotNo2", SqlDbType.VarChar,20),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
                    new SqlParameter("@From", SqlDbType.VarChar,20),
					new SqlParameter("@To", SqlDbType.VarChar,20),
                    new SqlParameter("@IsGroupDev", SqlDbType.VarChar,5),
                    new SqlParameter("@EnablePlaneParkingGuidance", SqlDbType.Bit),
                    new SqlParameter("@Mac", SqlDbType.VarChar,50)};
            parameters[0].Value = model.DevNo;
            parameters[1].Value = model.FullName;
            parameters[2].Value = model.IP;
            parameters[3].Value = model.UserName;
            parameters[4].Value = model.PW;
            parameters[5].Value = model.Port;
            parameters[6].Value = model.ParkLotNo1;
            parameters[7].Value = model.ParkLotNo2;
            parameters[8].Value = model.AreaNo;
            parameters[9].Value = model.GroupNo;
            parameters[10].Value = model.MapNo;
            parameters[11].Value = model.From;
            parameters[12].Value = model.To;
            // IsGroupDev is stored as text: the bool becomes "True" or "False", and "False" is
            // exactly the 5 characters the parameter allows; GetList turns it back with
            // Convert.ToBoolean.
            parameters[13].Value = model.IsGroupDev.ToString();
            parameters[14].Value = model.EnablePlaneParkingGuidance;
            parameters[15].Value = model.Mac;

            // Reports success when the command says at least one row was written.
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
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev model)
        {
            // Rewrites every column of the row keyed by model.DevNo; because @DevNo is used both
            // in SET and WHERE, the key itself never changes here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkLotDetectionDev set ");
            strSql.Append(" DevNo = @DevNo , ");
            strSql.Append(" FullName = @FullName , ");
            strSql.Append(" IP = @IP , ");
            strSql.Append(" UserName = @UserName , ");
            strSql.Append(" PW = @PW , ");
            strSql.Append(" Port = @Port , ");
            strSql.Append(" ParkLotNo1 = @ParkLotNo1 , ");
            strSql.Append(" ParkLotNo2 = @ParkLotNo2 , ");
            strSql.Append(" AreaNo = @AreaNo , ");
            strSql.Append(" GroupNo = @GroupNo , ");
            strSql.Append(" MapNo = @MapNo,  ");
            strSql.Append(" [From] = @From , ");
            strSql.Append(" [To] = @To , ");
            strSql.Append(" IsGroupDev = @IsGroupDev, ");
            strSql.Append(" EnablePlaneParkingGuidance = @EnablePlaneParkingGuidance, ");
            strSql.Append(" Mac = @Mac ");
            strSql.Append(" where DevNo=@DevNo  ");

            // Same parameter layout as Add, so the two methods must be changed together.
            SqlParameter[] parameters = {
					new SqlParameter("@DevNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.VarChar,32),
					new SqlParameter("@IP", SqlDbType.VarChar,15),
					new SqlParameter("@UserName", SqlDbType.VarChar,32),
					new SqlParameter("@PW", SqlDbType.VarChar,16),
					new SqlParameter("@Port", SqlDbType.Int,4),
					new SqlParameter("@ParkLotNo1", SqlDbType.VarChar,20),
					new SqlParameter("@ParkLotNo2", SqlDbType.VarChar,20),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
                    new SqlParameter("@From", SqlDbType.VarChar,20),
					new SqlParameter("@To", SqlDbType.VarChar,20),
                    new SqlParameter("@IsGroupDev", SqlDbType.VarChar,5),
                    new SqlParameter("@EnablePlaneParkingGuidance", SqlDbType.Bit),
                    new SqlParameter("@Mac", SqlDbType.VarChar,50)};
            parameters[0].Value = model.DevNo;
            parameters[1].Value = model.FullName;
            parameters[2].Value = model.IP;
            parameters[3].Value = model.UserName;
            parameters[4].Value = model.PW;
            parameters[5].Value = model.Port;
            parameters[6].Value = model.ParkLotNo1;
            parameters[7].Value = model.ParkLotNo2;
            parameters[8].Value = model.AreaNo;
            parameters[9].Value = model.GroupNo;
            parameters[10].Value = model.MapNo;
            parameters[11].Value = model.From;
            parameters[12].Value = model.To;
            parameters[13].Value = model.IsGroupDev.ToString();
            parameters[14].Value = model.EnablePlaneParkingGuidance;
            parameters[15].Value = model.Mac;

            // Returns false when no row has this DevNo, so updating an unsaved device does not
            // insert it.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(string DevNo)
        {
            // Single quotes in DevNo are doubled before the value is placed inside the quoted
            // literals below, and a null DevNo becomes an empty string.
            string safeDevNo = (DevNo ?? string.Empty).Replace("'", "''");
            // The statements run in list order inside one transaction: first LED entries pointing
            // at this device are detached by blanking NodeNo and zeroing NodePlace, then the
            // device's item rows are removed, and the device row itself goes last.
            List<String> SqlList = new List<string>();
            SqlList.Add("update  PLS_LedInfo set NodeNo='',NodePlace=0   where  NodeNo='" + safeDevNo + "'  ");
            SqlList.Add("delete from PLS_ParkLotDetectionDevItem  where  DevNo='" + safeDevNo + "'  ");

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_ParkLotDetectionDev ");
            strSql.Append(" where DevNo='" + safeDevNo + "'");
            SqlList.Add(strSql.ToString());
            // True when the transaction helper reports a result above zero.
            int res = DbHelperSQL.ExecuteSqlTran(SqlList);
            if (res > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 添加Mac
        /// </summary>
        /// <param name="ip">ip</param>
        /// <param name="mac">mac</param>
        public bool AddMac(string ip, string mac)
        {
            // Sets the MAC on every device with this IP, not just one, since IP is the only
            // filter.
            string sql = "Update PLS_ParkLotDetectionDev set MAC = @Mac where IP = @IP";
            SqlParameter[] parameters = {
					new SqlParameter("@Mac", SqlDbType.VarChar,50),
					new SqlParameter("@IP", SqlDbType.VarChar,15)};
            // Nulls become empty strings, so a null ip updates only rows whose IP is an empty
            // string.
            parameters[0].Value = mac ?? string.Empty;
            parameters[1].Value = ip ?? string.Empty;
            int rows = DbHelperSQL.ExecuteSql(sql, parameters);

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
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetModel(string DevNo)
        {

            // The keyed query is prepared up front but only run in the else branch below.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append("  from PLS_ParkLotDetectionDev ");
            strSql.Append(" where DevNo=@DevNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@DevNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = DevNo;
             // With no DevNo the method returns the device with the greatest DevNo, compared as
             // text by the database, instead of a specific device.
             if (string.IsNullOrWhiteSpace(DevNo))
            {
                using (IDataReader dr = DbHelperSQL.ExecuteReader("select top 1 *    from PLS_ParkLotDetectionDev order by DevNo desc", null))
                {
                    if (dr.Read())
                    {
                        // The entity's reader constructor maps the current row; only the first row
                        // is used.
                        return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev(dr);
                    }
                }
            }
             else
            {

                using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
                {
                    if (dr.Read())
                    {
                        return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev(dr);
                    }
                }
            }
            // Reached when the chosen query returned no row.
            return null;
        }




        /// <summary>
        /// 按照地图编号得到实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetLastModelByMapNo(string MapNo)
        {

            string sql = "select top 1 *    from PLS_ParkLotDetectionDev where MapNo=@MapNo order by  CONVERT(numeric(20),replace(ip,'.','')) desc ";
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20)			};
            // The parameter is still bound when the fallback query below does not reference it.
            parameters[0].Value = (object)MapNo ?? DBNull.Value;

            // A blank MapNo widens the search to every map.
            if (string.IsNullOrWhiteSpace(MapNo))
            {
                sql = "select top 1 *    from PLS_ParkLotDetectionDev  order by  CONVERT(numeric(20),replace(ip,'.','')) desc ";
            }

            using (IDataReader dr = DbHelperSQL.ExecuteReader(sql, parameters))
            {
                if (dr.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev(dr);
                }
            }
    
            return null;
        }

        /// <summary>
        ///  得到该地图上已填写车位且IP最大的实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetMaxModelByMapNo(string MapNo)
        {
            // Like GetLastModelByMapNo but only counts devices that have at least one of
            // ParkLotNo1 or ParkLotNo2 filled; NULL and empty are treated alike by isnull.
            string sql = "select top 1 *    from PLS_ParkLotDetectionDev where MapNo=@MapNo and   (isnull(ParkLotNo1,'')!=''  or   isnull(ParkLotNo2,'')!='') order by  CONVERT(numeric(20),replace(ip,'.','')) desc ";
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20)			};
            // A null MapNo becomes an empty string, which only matches devices whose MapNo is
            // stored as empty.
            parameters[0].Value = MapNo ?? string.Empty;

            using (IDataReader dr = DbHelperSQL.ExecuteReader(sql, parameters))
            {
                if (dr.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev(dr);
                }
            }

            return null;
        }

        /// <summary>
        ///  得到该地图上，该ip的下一个未填写车位的实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev GetNextModelByMapNo(string MapNo,string ip)
        {
            string sql = "select top 1 *    from PLS_ParkLotDetectionDev where MapNo=@MapNo and  CONVERT(numeric(20),replace(ip,'.',''))>=CONVERT(numeric(20),replace(@IP,'.','')) and  (isnull(ParkLotNo1,'')=''  or   isnull(ParkLotNo2,'')='') order by  CONVERT(numeric(20),replace(ip,'.','')) asc ";
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@IP", SqlDbType.VarChar,15)};
            parameters[0].Value = MapNo ?? string.Empty;
            // The given ip goes through the same dot removal inside the SQL, so it must be digits
            // and dots for the numeric conversion to succeed.
            parameters[1].Value = ip ?? string.Empty;

            using (IDataReader dr = DbHelperSQL.ExecuteReader(sql, parameters))
            {
                if (dr.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev(dr);
                }
            }

            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetList()
        {
            // Loads every device without paging or ordering, so the row order is whatever the
            // database returns.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  PLS_ParkLotDetectionDev ");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> list = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    // Columns are mapped by hand here instead of through the entity's reader
                    // constructor used by the other lookups.
                    TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev model = new TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev();
                    model.DevNo = dr["DevNo"].ToString();
                    model.FullName = dr["FullName"].ToString();
                    model.IP = dr["IP"].ToString();
                    model.MapNo = dr["MapNo"].ToString();
                    model.ParkLotNo1 = dr["ParkLotNo1"].ToString();
                    model.ParkLotNo2 = dr["ParkLotNo2"].ToString();
                    // Port is parsed from its text, so this relies on Port holding an integer in
                    // every row.
                    model.Port = Convert.ToInt32(dr["Port"].ToString());
                    model.PW = dr["PW"].ToString();
                    model.UserName = dr["UserName"].ToString();
                    model.AreaNo = dr["AreaNo"].ToString();
                    model.GroupNo = dr["GroupNo"].ToString();
                    model.From = dr["From"].ToString();
                    model.To = dr["To"].ToString();
                    // A NULL IsGroupDev reads as false; stored text "True" or "False" is parsed by
                    // Convert.ToBoolean.
                    model.IsGroupDev = dr["IsGroupDev"] != DBNull.Value && Convert.ToBoolean(dr["IsGroupDev"]);
                    // EnablePlaneParkingGuidance is a bit column, so NULL also becomes false here.
                    model.EnablePlaneParkingGuidance = dr["EnablePlaneParkingGuidance"] != DBNull.Value && Convert.ToBoolean(dr["EnablePlaneParkingGuidance"]);
                    model.Mac = dr["Mac"].ToString();
                    list.Add(model);
                }
            }
            return list;
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount)
        {
            // Where must carry its own where keyword; a blank filter is replaced by a condition
            // that is always true so the paging procedure always gets one.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // The Pageation procedure receives the page size and index, the filter, table, field
            // list, order and key column as separate parameters.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                                          };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "PLS_ParkLotDetectionDev";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // DevNo is passed as the key column of the table for the procedure.
            parameters[6].Value = "DevNo";

            // The returned DataSet is expected to hold the page rows in its first table and the
            // total row count in the first cell of its second table.
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> List = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {

                       // Page rows are converted by the entity's static GetList over the
                       // DataTable.
                       List=TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev.GetList(ds.Tables[0]);
                }
                // RecordCount is only written when a DataSet came back; otherwise the caller's
                // value is left as it was.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            // An empty list is returned when the procedure gives no DataSet.
            return List;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetListForParkLotName(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Same paging flow as GetList, with the same always-true filter when Where is blank.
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
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pages over the VW_PLS_ParkLotDetectionDev view instead of the table, so Where and
            // OrderBy may name columns the view exposes.
            parameters[3].Value = "VW_PLS_ParkLotDetectionDev";
            parameters[4].Value = " * ";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "DevNo";

            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> List = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {

                    // View rows are mapped with the same entity helper as table rows.
                    List = TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev.GetList(ds.Tables[0]);
                }
                // Total count comes from the second result table, as in GetList.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return List;
        }

        #endregion  扩展方法
    }
}
