/*
 * Reads and writes Park_TimeSectM groups. An inline count query checks group names, stored
 * procedures handle add, update, delete, copy, single fetch and full list, and the shared
 * Pageation procedure serves paged lists. Every method builds a fresh SqlParameter array, fills
 * the values in declaration order and hands it to DbHelperMSSQL, so the class keeps no state
 * between calls. Update, Delete and Copy return true only when the helper's integer out value is
 * above zero, while Add returns that value itself. Neither Add nor Update checks for duplicate
 * names, so callers can use Exists first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using PELVOTO.Interface;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据层Park_TimeSectM。
    /// </summary>
    public class Park_TimeSectM : IPark_TimeSectM
    {
        public Park_TimeSectM()
        { }
        #region 方法实现
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string GroupName, int GroupID = 0)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_TimeSectM ");
            strSql.Append(" where ");
            strSql.Append("( GroupName = @GroupName )");
            // When GroupID is positive, the row with that ID is left out, so an edited group does
            // not clash with its own name. For example, GroupName "Day" with GroupID 3 only counts
            // other groups called "Day". A GroupID of 0 or below checks every row, which suits a
            // new group.
            if (GroupID > 0)
            {
                strSql.Append(" and GroupID<>" + GroupID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar,20)
            };
            // The name is bound as VarChar(20), the same declaration Add and Update use for
            // @GroupName.
            parameters[0].Value = GroupName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_TimeSectM model)
        {
            int Result = 0;
            // The parameters are matched by name to Park_TimeSectM_ADD. GroupID is TinyInt, so its
            // value must lie between 0 and 255 for the conversion to succeed.
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)
            };
            parameters[0].Value = model.GroupID;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            // Result receives the helper's out value, and Add returns it unchanged instead of
            // reducing it to a bool as Update does.
            DbHelperMSSQL.RunProcedure("Park_TimeSectM_ADD", parameters, out Result);
            return Convert.ToInt32(Result);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_TimeSectM model)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.GroupID;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Park_TimeSectM_Update", parameters, out Result);

            // Any positive out value counts as success, and zero or a negative value gives false.
            if (Result > 0)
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
        public bool Delete(int GroupID)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt)			};
            // Only the key is sent, and which rows go is decided inside Park_TimeSectM_Delete.
            parameters[0].Value = GroupID;

            DbHelperMSSQL.RunProcedure("Park_TimeSectM_Delete", parameters, out Result);

            if (Result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        public bool CopyParkTimeSectM(int id,int COperID)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt),
                    new SqlParameter("@COperID", SqlDbType.SmallInt,2)
                    
            };
            // The source group ID and the operator making the copy are the only inputs. The new
            // rows are produced by Park_TimeSectM_Copy, and true means its out value was positive.
            parameters[0].Value = id;
            parameters[1].Value = COperID;

            DbHelperMSSQL.RunProcedure("Park_TimeSectM_Copy", parameters, out Result);

            if (Result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据GroupID得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_TimeSectM GetModel(int GroupID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt)};
            parameters[0].Value = GroupID;

            // The using block disposes the reader even when the return inside it runs first. Only
            // the first row is read, and null comes back when the procedure yields no rows.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_TimeSectM_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new PELVOTO.Entity.Park_TimeSectM(dataReader);
                }
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_TimeSectM> GetList()
        {
            // An empty array is passed because the list procedure takes no arguments.
            SqlParameter[] parameters = new SqlParameter[0];

            IList<PELVOTO.Entity.Park_TimeSectM> model = new List<PELVOTO.Entity.Park_TimeSectM>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_TimeSectM_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    model.Add(new PELVOTO.Entity.Park_TimeSectM(dataReader));
                }
            }

            return model;
        }

        /// <summary>
        /// 分页数据列表
        /// </summary>
        /// <returns></returns>
        public IList<PELVOTO.Entity.Park_TimeSectM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null, empty or whitespace-only Where is replaced with an always-true condition, so
            // the paging procedure still gets a condition, and it keeps every row.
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
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)            };
            // PageSize and PageIndex pass straight through without any range check here.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table, the selected columns and the key column are fixed here, so callers only
            // choose the filter, the order and the page.
            parameters[3].Value = "Park_TimeSectM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "GroupID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_TimeSectM> model = new List<PELVOTO.Entity.Park_TimeSectM>();
            if (ds != null)
            {
                // Tables[0] holds the page rows, which the entity's static GetList turns into a
                // list.
                if (ds.Tables[0] != null)
                {
                    model = PELVOTO.Entity.Park_TimeSectM.GetList(ds.Tables[0]);
                }
                // The first cell of Tables[1] is read as the total match count, so RecordCount
                // covers all matching rows, not just this page. For example, 45 matches with
                // PageSize 20 give three pages.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return model;
        }
        #endregion 方法实现
    }
}
