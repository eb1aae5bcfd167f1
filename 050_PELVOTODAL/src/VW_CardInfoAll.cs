/*
 * Reads card records from the VW_CardInfoAll and VW_PubCardInfo views by passing stored procedure
 * names and SqlParameter arrays to DbHelperMSSQL. GetModel fetches one row by AutoID through its
 * own procedure. Both paged methods reuse the generic Pageation procedure and differ only in the
 * view named in @TheTable and the entity type built from the first result table. Unlike the paging
 * in Acss_CardInfo, callers here may narrow the select list, and AutoID serves as the key column.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:VW_CardInfoAll
	/// </summary>
	public class VW_CardInfoAll:IVW_CardInfoAll
	{
		#region  BasicMethod


            /// <summary>
            /// 得到一个对象实体
            /// </summary>
            public PELVOTO.Entity.VW_CardInfoAll GetModel(long AutoID)
            {

                // AutoID is a long, so it is sent as BigInt with size 8.
                SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8)			};
                parameters[0].Value = AutoID;


                using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_VW_CardInfoAll_GetModel", parameters))
                {
                    // Only the first returned row is used, and an AutoID with no matching row
                    // gives null once the reader has been disposed.
                    if (dr.Read())
                    {
                        return new PELVOTO.Entity.VW_CardInfoAll(dr);
                    }
                }
                return null;
            }

            /// <summary>
            /// 分页
            /// </summary>
            public IList<PELVOTO.Entity.VW_CardInfoAll> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField = "*")
            {
                // A blank filter becomes a clause that is true for every row, so a caller who
                // passes null or spaces still sends a complete where clause. A caller who supplies
                // a filter includes the where keyword themselves.
                if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }
                // A blank select list falls back to all columns, the same value the optional
                // parameter defaults to.
                if (string.IsNullOrWhiteSpace(SelectField)) { SelectField = "*"; }

                SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
                    };
                parameters[0].Value = PageSize;
                parameters[1].Value = PageIndex;
                parameters[2].Value = Where;
                parameters[3].Value = "VW_CardInfoAll";
                // The select list goes to the procedure as plain column text, so a caller can
                // fetch fewer columns than the view holds.
                parameters[4].Value = SelectField;
                parameters[5].Value = OrderBy;
                parameters[6].Value = "AutoID";


                DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
                IList<PELVOTO.Entity.VW_CardInfoAll> list = new List<PELVOTO.Entity.VW_CardInfoAll>();
                if (ds != null)
                {
                    if (ds.Tables[0] != null)
                    {
                        list = PELVOTO.Entity.VW_CardInfoAll.GetList(ds.Tables[0]);
                    }

                    // The total number of matching rows comes from the first cell of the second
                    // result table. If no DataSet comes back, RecordCount keeps the value the
                    // caller passed in.
                    RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
                }
                return list;
            }

            /// <summary>
            /// 返回指定卡类型【带磁条号】范围设置分页结果
            /// </summary>
            public IList<PELVOTO.Entity.VW_PubCardInfo> GetListByVWPubCardInfo(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount, string SelectField = "*")
            {
                // This works like GetList above, except that it pages VW_PubCardInfo and builds
                // VW_PubCardInfo entities, with the same fallbacks for a blank filter and select
                // list.
                if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }
                if (string.IsNullOrWhiteSpace(SelectField)) { SelectField = "*"; }

                SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
                    };
                parameters[0].Value = PageSize;
                parameters[1].Value = PageIndex;
                parameters[2].Value = Where;
                parameters[3].Value = "VW_PubCardInfo";
                parameters[4].Value = SelectField;
                parameters[5].Value = OrderBy;
                // AutoID is named as the key column here as well, so VW_PubCardInfo must expose a
                // column of that name.
                parameters[6].Value = "AutoID";


                DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
                IList<PELVOTO.Entity.VW_PubCardInfo> list = new List<PELVOTO.Entity.VW_PubCardInfo>();
                if (ds != null)
                {
                    if (ds.Tables[0] != null)
                    {
                        list = PELVOTO.Entity.VW_PubCardInfo.GetList(ds.Tables[0]);
                    }

                    // As in GetList, the count is taken from the second result table even when the
                    // first table is null.
                    RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
                }
                return list;
            }
        #endregion  BasicMethod
	}
}
