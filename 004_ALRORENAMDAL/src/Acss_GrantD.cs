/*
 * Reads and writes access-grant detail rows, each tying a grant to a controller, door and time
 * group, and queues fingerprint enrollments for controllers. Add, Update, Delete, GetModel and
 * both GetList overloads go through named stored procedures via DbHelperMSSQL. Exists, DeleteNew,
 * AddNew and GetGrantIDByRoomID run SQL text directly. Rows become entity objects through the
 * entity's DataReader constructor or its static GetList(DataTable). No state is kept between
 * calls, so each method stands alone.
 */
using ALROREN.AM.Interface;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ALROREN.AM.Entity;
using TordeNia.CardSystem.Function;

namespace ALROREN.AM.DAL
{
    /// <summary>
    /// 数据访问类:授权详情表Acss_GrantD
    /// </summary>
    public class Acss_GrantD : IAcss_GrantD

    {


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_GrantD");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            // The only parameter is fixed here, so the count never depends on any caller input.
            parameters[0].Value = 0;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Acss_GrantD model)
        {

            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // AutoID is an output parameter, so the procedure supplies the new key and any AutoID
            // on the model is ignored.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.GrantID;
            parameters[2].Value = model.CtrlGroupID;
            parameters[3].Value = model.ControllerNo;
            parameters[4].Value = model.DoorNo;
            parameters[5].Value = model.TimeGroupID;
            parameters[6].Value = model.IsDeleted;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;

            // The procedure's own result value is not used; the return value comes from the output
            // parameter instead.
            DbHelperMSSQL.RunProcedure("Acss_GrantD_ADD", parameters, out result);
            // Going through ToString before converting means a DBNull output gives an empty
            // string, and Convert then throws a FormatException instead of returning zero.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_GrantD model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Unlike Add, AutoID here is an input and chooses which row the procedure updates.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.GrantID;
            parameters[2].Value = model.CtrlGroupID;
            parameters[3].Value = model.ControllerNo;
            parameters[4].Value = model.DoorNo;
            parameters[5].Value = model.TimeGroupID;
            parameters[6].Value = model.IsDeleted;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_GrantD_Update", parameters, out result);
            // Success is read only from the count that RunProcedure hands back through result, so
            // a call that matches no row returns false.
            if (result > 0) { return true; }
            else { return false; }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
            parameters[0].Value = AutoID;
            // As in Update, the method returns true only when RunProcedure reports a result above
            // zero.
            DbHelperMSSQL.RunProcedure("Acss_GrantD_Delete", parameters, out result);
            if (result > 0) { return true; }
            else { return false; }


        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Acss_GrantD GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_GrantD_GetModel", parameters))
            {
                // Only the first row is read; if the procedure returns more rows, the rest are
                // ignored.
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Acss_GrantD(dr);
                }
                else
                {
                    // Null means no row matched AutoID, so callers must check for it before use.
                    return null;
                }
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_GrantD> GetList()
        {
            // The procedure takes no parameters, so an empty array is passed.
            SqlParameter[] parameters = new SqlParameter[] { };
            IList<MELTERIA.Entity.Acss_GrantD> list = new List<MELTERIA.Entity.Acss_GrantD>();
            try
            {
                using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_GrantD_GetList", parameters))
                {
                    while (dr.Read())
                    {
                        list.Add(new MELTERIA.Entity.Acss_GrantD(dr));

                    }

                }
            }
            catch
            {
                // Any failure while running or reading returns null, while a query with no rows
                // returns an empty list, so callers can tell the two apart.
                return null;
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_GrantD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes a condition that is always true, so the paging procedure
            // always gets a WHERE clause and returns every row.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize",SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            // Where and OrderBy go to the procedure as raw SQL fragments, so they must already be
            // valid clauses, including the leading keyword for Where.
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_GrantD";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // AutoID is passed as the key column that the paging procedure works with.
            parameters[6].Value = "AutoID";
            // The procedure returns two tables: the requested page of rows first, then a single
            // cell holding the total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Acss_GrantD> rlist = new List<MELTERIA.Entity.Acss_GrantD>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    rlist = MELTERIA.Entity.Acss_GrantD.GetList(ds.Tables[0]);
                }
                // RecordCount is read from the first cell of the second table. If the DataSet is
                // null, the ref value keeps whatever the caller passed in.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return rlist;
        }

        /// <summary>
        /// 删除指控制器授权
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <returns>是否成功</returns>
        public bool DeleteNew(string controllerNo)
        {
            // This clears the Pub_FingerAdd queue for one controller and does not touch
            // Acss_GrantD.
            string sql = "delete from Pub_FingerAdd  where ControllerNo=@ControllerNo ";
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@ControllerNo",SqlDbType.VarChar,30){Value=controllerNo}
            };
            DbHelperMSSQL.ExecuteSql(sql, parameters);
            // The method returns true unconditionally, even when no rows were deleted.
            return true;
        }

        /// <summary>
        /// 根据记录号插入授权部分到待处理队列
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <param name="grantID">授权ID</param>
        /// <returns>是否成功</returns>
        public bool AddNew(string controllerNo, int grantID)
        {
            // Both statements run in one batch. The controller's queue is cleared first and then
            // refilled, so calling it again leaves no duplicates. Enroll numbers are taken from
            // Pub_FingerGrant rows whose GrantID equals the grant, or whose GrantStr holds the
            // grant's decimal text anywhere inside it.
            string strSql = @" delete from Pub_FingerAdd where ControllerNo= @ControllerNo ;
            Insert into Pub_FingerAdd(EnrollNo,ControllerNo,CDateTime) select EnrollNo, @ControllerNo,GETDATE()  from  Pub_FingerGrant  where GrantID=@GrantID or GrantStr like '%' + CONVERT(varchar(20), @GrantID) + '%'";
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@ControllerNo",SqlDbType.VarChar,30){Value=controllerNo},
                new SqlParameter("@GrantID",SqlDbType.Int){Value=grantID}
            };
            DbHelperMSSQL.ExecuteSql(strSql, parameters);
            return true;
        }

        /// <summary>
        /// 根据id获取组织下设备 的授权ID
        /// </summary>
        public List<int> GetGrantIDByRoomID(string roomid)
        {
            List<string> roomIds = new List<string>();
            // Only parts that parse as integers are kept, and they are written back as plain
            // numbers; for example "3, x,5" gives 3 and 5. A null roomid is treated as empty.
            foreach (string part in (roomid ?? string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    roomIds.Add(id.ToString());
                }
            }
            // The IN list is built only from the parsed integers, so no raw text from roomid
            // reaches the SQL. Detail rows are matched to door settings by controller and door,
            // and room IDs of zero or less are left out.
            string strSql = string.Format(@" select distinct GrantID from Acss_GrantD g 
                            left join Acss_DoorSet d on g.ControllerNo=d.ControllerNo and g.DoorNo=d.DoorNo                                                                 
                            where d.roomid>0 and d.roomid in ({0})  ", string.Join(",", roomIds));
            List<int> grandIds = new List<int>();
            DataSet ds = DbHelperMSSQL.Query(strSql);
            if (ds != null && ds.Tables[0] != null)
            {
                List<DataRow> list = ds.Tables[0].AsEnumerable().ToList();
                foreach (DataRow item in list)
                {
                    // Field<int> needs GrantID to be a non-null int in the result.
                    int grandID = item.Field<int>("GrantID");
                    grandIds.Add(grandID);
                }
                return grandIds;

            }
            // Null is returned only when the query gives no DataSet or no first table; no matches
            // give an empty list.
            return null;
        }
    }

}
