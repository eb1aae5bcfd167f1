/*
 * Reads parking charge records and report figures from SQL Server and turns each result row into
 * report entities for the interface it implements. SetDBconnectionString writes the helper's
 * static connection string, so it has to be called before any query here. After that, every method
 * fills a fresh list from DbHelperMSSQL. The paged listings call the Pageation procedure. The
 * daily, per-workstation, per-operator, detail and monthly reports call named procedures. The two
 * DayDalroVia methods send inline SQL instead. The Hf and HF variants add a query-authority string
 * that goes to the database as a parameter. Each method returns an empty list when the helper
 * returns no DataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using System.Data.SqlTypes;
using PELVOTO.Common;

namespace PELVOTO.DAL
{
    /// <summary>
    /// Holds no fields of its own. Its only shared state is the static connection string on
    /// DbHelperMSSQL, so all instances, and any other code using that helper, talk to the same
    /// database.
    /// </summary>
    public class VW_Park_InOutDataList : IVW_Park_InOutDataList
    {
        /// <summary>
        /// Sets where every later query in this class goes. There is no check on the value, so an
        /// empty or malformed string only shows up when the first query fails.
        /// </summary>
        public bool SetDBconnectionString(string strCon)
        {
            // The value is assigned through the type name, so it is process-wide. A second call
            // switches the target for every caller, including queries issued afterwards by other
            // instances.
            DbHelperMSSQL.connectionString = strCon;
            // Always returns true; the result carries no information about whether the string
            // works.
            return true;
        }

        /// <summary>
        ///根据过滤条件分页，返回集合实体
        /// </summary>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="Where">过滤条件</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="RecordCount">总记录数</param>
        /// <returns>List</returns>
        public IList<Entity.VW_Park_InOutDataList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Returns one page of the VW_Park_InOutDataList view and writes the total row count
            // into RecordCount. Where is passed as raw SQL text that includes its own "where"
            // keyword, because the blank-input default below does. OrderBy is passed through
            // unchanged as well. Because Where goes into the procedure as text rather than as
            // bound values, callers have to build it themselves. The tautology keeps the
            // procedure's concatenated statement well formed when no filter is given.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";//避免存储过程拼接报错
            }
            // Every text argument is declared VarChar 8000. With an explicit Size, ADO.NET sends
            // at most that many characters, so a longer Where or OrderBy reaches the procedure cut
            // off.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
				    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The view name, the "*" column list and "CardNo" as the table key are fixed here.
            // This method can only page over that view, and every column the view exposes comes
            // back.
            parameters[3].Value = "VW_Park_InOutDataList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CardNo";
            // The code expects two result tables from Pageation. Table 0 holds the rows of the
            // requested page. Row 0, column 0 of table 1 holds the overall count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.VW_Park_InOutDataList> list = new List<Entity.VW_Park_InOutDataList>();
            // When the helper returns null, the caller gets an empty list and RecordCount keeps
            // whatever value it was given, because ref leaves it untouched.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Column-to-property mapping is left to the entity's static GetList, so a
                    // change in the view's columns is handled there, not here.
                    list = Entity.VW_Park_InOutDataList.GetList(ds.Tables[0]);
                }
                // Goes through ToString before converting, so a count cell of 125 becomes "125"
                // and then 125. A NULL count cell becomes empty text and throws a FormatException.
                // A result with only one table throws at the Tables[1] index.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        /// <summary>
        /// 根据时间段返回记录集
        /// 日报表查询
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_Park_Day_Query> GetListForVW_Park_Day_Query(DateTime begin, DateTime end)
        {
            // Daily summary between two instants via the VW_Park_Day_Query procedure. Each result
            // row becomes one VW_Park_Day_Query entity. The first block of columns must be present
            // and non-null. Later groups of columns are read one by one and default to zero on any
            // failure, so the same mapping serves results that carry only some of them.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            // Called without the extra 1800 argument that the brief, workstation and operator
            // report calls in the later regions pass.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_Query", parameters, "ds");
            IList<VW_Park_Day_Query> list = new List<VW_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // One entity per row, kept in the order the procedure returns them; no sorting
                    // or grouping happens in this code.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_Park_Day_Query model = new VW_Park_Day_Query();
                        // ChargeDate is kept as the database's own text rendering. Its format
                        // therefore depends on the column type and on the culture used by DataRow
                        // value ToString, and callers should not parse it back blindly.
                        model.ChargeDate = ds.Tables[0].Rows[i]["ChargeDate"].ToString();
                        // These core columns use ToString followed by Convert.ToDecimal. A NULL
                        // cell becomes empty text and throws FormatException. A missing column
                        // throws ArgumentException from the row indexer. Either way the whole call
                        // fails and no partial list is returned, so the procedure must always
                        // supply these columns with values.
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());
                        #region 助停宝现金缴费
                        // Each optional column has its own try so that one failure zeros only that
                        // field. For example, if the result has no "SelfAeceivable" column, or the
                        // cell is NULL, the indexer or the conversion throws. The catch then sets
                        // SelfAeceivable to 0, and the next field is still read normally.
                        try
                        {
                            model.SelfAeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfAeceivable"].ToString());
                        }
                        catch
                        {
                            model.SelfAeceivable = 0;
                        }
                        try
                        {
                            model.SelfDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfDiscount"].ToString());
                        }
                        catch
                        {
                            model.SelfDiscount = 0;
                        }
                        try
                        {
                            model.SelfScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfScoreDiscount"].ToString());
                        }
                        catch
                        {
                            model.SelfScoreDiscount = 0;
                        }
                        try
                        {
                            model.SelfShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfShoppingBillDiscount"].ToString());
                        }
                        catch
                        {
                            model.SelfShoppingBillDiscount = 0;
                        }
                        try
                        {
                            model.SelfCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfCharge"].ToString());
                        }
                        catch
                        {
                            model.SelfCharge = 0;
                        }
                        try
                        {
                            model.SelfAmount = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfAmount"].ToString());
                        }
                        catch
                        {
                            model.SelfAmount = 0;
                        }
                        try
                        {
                            model.SelfOvercharged = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfOvercharged"].ToString());
                        }
                        catch
                        {
                            model.SelfOvercharged = 0;
                        }
                        #endregion

                        // TTotal is also treated as optional here, so a result without it still
                        // produces rows with TTotal set to 0.
                        try
                        {
                            model.TTotal = Convert.ToDecimal(ds.Tables[0].Rows[i]["TTotal"].ToString());
                        }
                        catch
                        {
                            model.TTotal = 0;
                        }
                        #region 支付宝二维支付
                        // The Pay columns follow the same pattern. Any column that is absent, NULL
                        // or not parseable as a decimal in the current culture becomes 0 rather
                        // than stopping the row.
                        try
                        {
                            model.PayAeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["PayAeceivable"].ToString());
                        }
                        catch
                        {
                            model.PayAeceivable = 0;
                        }
                        try
                        {
                            model.PayDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["PayDiscount"].ToString());
                        }
                        catch
                        {
                            model.PayDiscount = 0;
                        }
                        try
                        {
                            model.PayScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["PayScoreDiscount"].ToString());
                        }
                        catch
                        {
                            model.PayScoreDiscount = 0;
                        }
                        try
                        {
                            model.PayShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["PayShoppingBillDiscount"].ToString());
                        }
                        catch
                        {
                            model.PayShoppingBillDiscount = 0;
                        }
                        try
                        {
                            model.PayCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["PayCharge"].ToString());
                        }
                        catch
                        {
                            model.PayCharge = 0;
                        }
                        #endregion
                        // The entity is added only after every field has been attempted. The
                        // catches never skip a row, so the list always has exactly one entry per
                        // result row.
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 停车场对账
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_Park_Day_Query> DayQuery(DateTime begin, DateTime end)
        {
            // Reconciliation figures for the same date range from the VW_Park_Day_Query1
            // procedure. The core columns match the daily query and are required. TTotal and the
            // Wechat, Alipay and Third groups are optional and default to zero. The Self and Pay
            // properties filled by the daily query are not assigned here at all.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;


            // A different procedure from the daily query, although the same entity type is
            // returned. Consumers must know which method produced a list to know which properties
            // were filled.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_Query1", parameters, "ds");
            IList<VW_Park_Day_Query> list = new List<VW_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_Park_Day_Query model = new VW_Park_Day_Query();
                        model.ChargeDate = ds.Tables[0].Rows[i]["ChargeDate"].ToString();
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());
                        // Read the same way as in the daily query: absent, NULL or unparseable
                        // gives 0.
                        try
                        {
                            model.TTotal = Convert.ToDecimal(ds.Tables[0].Rows[i]["TTotal"].ToString());
                        }
                        catch
                        {
                            model.TTotal = 0;
                        }
                        #region 微信二维支付
                        // Each of the five Wechat fields is read on its own, so a result that has
                        // only some of these columns still fills the ones it has.
                        try
                        {
                            model.WechatAeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["WechatAeceivable"].ToString());
                        }
                        catch
                        {
                            model.WechatAeceivable = 0;
                        }
                        try
                        {
                            model.WechatDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["WechatDiscount"].ToString());
                        }
                        catch
                        {
                            model.WechatDiscount = 0;
                        }
                        try
                        {
                            model.WechatScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["WechatScoreDiscount"].ToString());
                        }
                        catch
                        {
                            model.WechatScoreDiscount = 0;
                        }
                        try
                        {
                            model.WechatShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["WechatShoppingBillDiscount"].ToString());
                        }
                        catch
                        {
                            model.WechatShoppingBillDiscount = 0;
                        }
                        try
                        {
                            model.WechatAmount = Convert.ToDecimal(ds.Tables[0].Rows[i]["WechatAmount"].ToString());
                        }
                        catch
                        {
                            model.WechatAmount = 0;
                        }
                        #endregion
                        #region 支付宝二维支付
                        // Alipay fields are mapped with the same per-field fallback to 0.
                        try
                        {
                            model.AlipayAeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["AlipayAeceivable"].ToString());
                        }
                        catch
                        {
                            model.AlipayAeceivable = 0;
                        }
                        try
                        {
                            model.AlipayDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["AlipayDiscount"].ToString());
                        }
                        catch
                        {
                            model.AlipayDiscount = 0;
                        }
                        try
                        {
                            model.AlipayScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["AlipayScoreDiscount"].ToString());
                        }
                        catch
                        {
                            model.AlipayScoreDiscount = 0;
                        }
                        try
                        {
                            model.AlipayShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["AlipayShoppingBillDiscount"].ToString());
                        }
                        catch
                        {
                            model.AlipayShoppingBillDiscount = 0;
                        }
                        try
                        {
                            model.AlipayAmount = Convert.ToDecimal(ds.Tables[0].Rows[i]["AlipayAmount"].ToString());
                        }
                        catch
                        {
                            model.AlipayAmount = 0;
                        }
                        #endregion
                        #region 三方支付
                        // The Third fields close out the optional columns. Fields after this point
                        // are not mapped, so a new column from the procedure needs its own block
                        // here.
                        try
                        {
                            model.ThirdAeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["ThirdAeceivable"].ToString());
                        }
                        catch
                        {
                            model.ThirdAeceivable = 0;
                        }
                        try
                        {
                            model.ThirdDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ThirdDiscount"].ToString());
                        }
                        catch
                        {
                            model.ThirdDiscount = 0;
                        }
                        try
                        {
                            model.ThirdScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ThirdScoreDiscount"].ToString());
                        }
                        catch
                        {
                            model.ThirdScoreDiscount = 0;
                        }
                        try
                        {
                            model.ThirdShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ThirdShoppingBillDiscount"].ToString());
                        }
                        catch
                        {
                            model.ThirdShoppingBillDiscount = 0;
                        }
                        try
                        {
                            model.ThirdAmount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ThirdAmount"].ToString());
                        }
                        catch
                        {
                            model.ThirdAmount = 0;
                        }
                        #endregion
                        // As in the daily query, each row is added regardless of how many optional
                        // fields fell back to zero.
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 按工作站统计收费
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_Park_Day_Query> GetListForVW_Park_Day_QueryWorkStationNo(DateTime begin, DateTime end)
        {
            // Charges grouped per workstation from VW_Park_Day_WorkStationNo. Every mapped column
            // here is required; there are no try blocks, so a NULL or missing value in any of them
            // fails the whole call.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            // Runs without the extra 1800 argument that
            // GetListForVW_Park_Day_QueryWorkStationNo_TelneVia passes to this same procedure.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_WorkStationNo", parameters, "ds");
            IList<VW_Park_Day_Query> list = new List<VW_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_Park_Day_Query model = new VW_Park_Day_Query();
                        model.ChargeDate = ds.Tables[0].Rows[i]["ChargeDate"].ToString();
                        // WorkstationNo is taken as text. A NULL cell becomes an empty string
                        // rather than an exception, unlike the decimal columns.
                        model.WorkstationNo = ds.Tables[0].Rows[i]["WorkstationNo"].ToString();
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());
                        // Unlike in the daily query, SelfOvercharged is mandatory here. The
                        // procedure must return it non-null for every row.
                        model.SelfOvercharged = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfOvercharged"].ToString());

                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 按收费员统计收费
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_Park_Day_Query> GetListForVW_Park_Day_QueryOperName(DateTime begin, DateTime end)
        {
            // Charges grouped per operator from VW_Park_Day_OperName. The mapping is the same as
            // the workstation version, but OperName holds the grouping key instead of
            // WorkstationNo. All decimal columns are required.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_OperName", parameters, "ds");
            IList<VW_Park_Day_Query> list = new List<VW_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_Park_Day_Query model = new VW_Park_Day_Query();
                        model.ChargeDate = ds.Tables[0].Rows[i]["ChargeDate"].ToString();
                        // OperName text becomes empty on NULL. It is the only per-row key
                        // distinguishing operators within one ChargeDate.
                        model.OperName = ds.Tables[0].Rows[i]["OperName"].ToString();
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());
                        model.SelfOvercharged = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfOvercharged"].ToString());

                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        ///收费明细
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_Park_Day_Query> GetListForVW_Park_Day_QueryFree(DateTime begin, DateTime end)
        {
            // Per-record charge detail from VW_Park_Day_Free. It reuses the summary entity, so
            // several properties carry values other than their names suggest, as the inline notes
            // record. Callers must read them with that mapping in mind.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_Free", parameters, "ds");
            IList<VW_Park_Day_Query> list = new List<VW_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_Park_Day_Query model = new VW_Park_Day_Query();
                        model.WorkstationNo = ds.Tables[0].Rows[i]["WorkstationNo"].ToString();
                        // Formats with a 24-hour clock and zero padding, so a time seven minutes
                        // past two in the afternoon appears as "14:07:00". A NULL InDateTime
                        // throws an InvalidCastException from Convert.ToDateTime, so every detail
                        // row needs an entry time.
                        model.ChargeDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["InDateTime"]).ToString("yyyy-MM-dd HH:mm:ss"); //入场时间
                        // Round-trips through text: the value is rendered and parsed back under
                        // the current culture. This works as long as both steps run under the same
                        // culture.
                        model.ChargeDateTime = Convert.ToDateTime(ds.Tables[0].Rows[i]["ChargeDateTime"].ToString());
                        // These three properties are reused for detail fields. Any screen or
                        // export reading SelfWorkstationNo, SelfOperName or OperName from this
                        // list gets the values noted, not workstation or operator names.
                        model.SelfWorkstationNo = ds.Tables[0].Rows[i]["numno"].ToString();//缴费员
                        model.SelfOperName = ds.Tables[0].Rows[i]["LicensePlate"].ToString();//离场车牌
                        model.OperName = ds.Tables[0].Rows[i]["OperName"].ToString();//入场车牌
                        // PayWorkstationNo carries the Remark text, so the payment description
                        // reaches callers as free text, not as a code.
                        model.PayWorkstationNo = ds.Tables[0].Rows[i]["Remark"].ToString();//支付方式
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());

                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 按日返回进出场车次及收费简报
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_Park_Day_Brief_Query> DayBriefQuery(DateTime begin, DateTime end)
        {
            // Daily brief of entry and exit counts and amounts per payment channel from
            // VW_Park_Day_Brief_Query. Each result row becomes one VW_Park_Day_Brief_Query entity.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            // Passes 1800 as the extra argument to the helper, the same value used by the other
            // brief and inline-SQL reports.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_Brief_Query", parameters, "ds", 1800);
            IList<VW_Park_Day_Brief_Query> list = new List<VW_Park_Day_Brief_Query>();
            // Checks the table count before indexing, so a DataSet with no tables yields an empty
            // list instead of an exception. With several tables, only the first is read.
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    VW_Park_Day_Brief_Query model = new VW_Park_Day_Brief_Query();
                    // Values go straight to Convert.ToDecimal without ToString. A NULL cell
                    // arrives as DBNull and throws InvalidCastException, so every amount column
                    // must be non-null.
                    model.DiscountRate = Convert.ToDecimal(item["DiscountRate"]);
                    model.Discount = Convert.ToDecimal(item["Discount"]);
                    // The count columns convert to int. A value beyond Int32 range throws
                    // OverflowException, and a NULL throws as for the amounts.
                    model.InCount = Convert.ToInt32(item["InCount"]);
                    model.MobileAlipayAmount = Convert.ToDecimal(item["MobileAlipayAmount"]);
                    model.MobileScoreAmount = Convert.ToDecimal(item["MobileScoreAmount"]);
                    model.MobileTimeAmount = Convert.ToDecimal(item["MobileTimeAmount"]);
                    model.MobileWXAmount = Convert.ToDecimal(item["MobileWXAmount"]);
                    model.OutCount = Convert.ToInt32(item["OutCount"]);
                    model.POSAmount = Convert.ToDecimal(item["POSAmount"]);
                    model.LastPaidAmount = Convert.ToDecimal(item["LastPaidAmount"]);
                    model.ScoreDiscount = Convert.ToDecimal(item["ScoreDiscount"]);
                    model.SelfPayCount = Convert.ToInt32(item["SelfPayCount"]);
                    model.DiscountAmount = Convert.ToDecimal(item["DiscountAmount"]);
                    model.FreeAmount = Convert.ToDecimal(item["FreeAmount"]);
                    model.Total = Convert.ToDecimal(item["Total"]);
                    model.cash = Convert.ToDecimal(item["cash"]);
                    // stat_date is kept as text through Convert.ToString. It is the only field
                    // here that tolerates NULL, which comes out as empty text.
                    model.stat_date = Convert.ToString(item["stat_date"]);
                    model.LcdInCount = Convert.ToInt32(item["LcdInCount"]);
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// Same brief as DayBriefQuery, but from VW_Park_Day_Brief_Query_HF, which also receives
        /// the query-authority string. The row mapping is identical, so both methods must change
        /// together if the brief's columns change.
        /// </summary>
        public IList<VW_Park_Day_Brief_Query> DayBriefQueryHf(DateTime begin, DateTime end, string queryAuthority)
        {
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime),
                         new SqlParameter("@QueryAuthority", SqlDbType.VarChar)};
            parameters[0].Value = begin;
            parameters[1].Value = end;
            parameters[2].Value = queryAuthority;
            // The authority value travels as a bound VarChar parameter with no declared size, so
            // the provider sizes it from the string it is given.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_Brief_Query_HF", parameters, "ds", 1800);
            IList<VW_Park_Day_Brief_Query> list = new List<VW_Park_Day_Brief_Query>();
            if (ds != null && ds.Tables.Count > 0)
            {
                // Every column here is mapped exactly as in DayBriefQuery, with the same non-null
                // requirements.
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    VW_Park_Day_Brief_Query model = new VW_Park_Day_Brief_Query();
                    model.DiscountRate = Convert.ToDecimal(item["DiscountRate"]);
                    model.Discount = Convert.ToDecimal(item["Discount"]);
                    model.InCount = Convert.ToInt32(item["InCount"]);
                    model.MobileAlipayAmount = Convert.ToDecimal(item["MobileAlipayAmount"]);
                    model.MobileScoreAmount = Convert.ToDecimal(item["MobileScoreAmount"]);
                    model.MobileTimeAmount = Convert.ToDecimal(item["MobileTimeAmount"]);
                    model.MobileWXAmount = Convert.ToDecimal(item["MobileWXAmount"]);
                    model.OutCount = Convert.ToInt32(item["OutCount"]);
                    model.POSAmount = Convert.ToDecimal(item["POSAmount"]);
                    model.LastPaidAmount = Convert.ToDecimal(item["LastPaidAmount"]);
                    model.ScoreDiscount = Convert.ToDecimal(item["ScoreDiscount"]);
                    model.SelfPayCount = Convert.ToInt32(item["SelfPayCount"]);
                    model.DiscountAmount = Convert.ToDecimal(item["DiscountAmount"]);
                    model.FreeAmount = Convert.ToDecimal(item["FreeAmount"]);
                    model.Total = Convert.ToDecimal(item["Total"]);
                    model.cash = Convert.ToDecimal(item["cash"]);
                    model.stat_date = Convert.ToString(item["stat_date"]);
                    model.LcdInCount = Convert.ToInt32(item["LcdInCount"]);
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// 按日统计场内及出口各支付方式的收费
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_Park_Day_DalroVia> DayDalroVia(DateTime begin, DateTime end)
        {
            // Builds one row per calendar day between begin and end. For each day it holds in-lot
            // and exit charge totals split into payment-type buckets, using inline SQL rather than
            // a procedure. Days with no charges still appear, and their amounts come back as NULL
            // from the outer joins.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            // Source e generates the day list. Source c totals Park_InChargeCenter per day. Source
            // d totals the three exit tables plus Park_LcdCharge per day. Both are left-joined to
            // e on the day string. Each CASE puts a row's Amount into exactly one bucket by its
            // paytype, and a paytype in no list contributes zero everywhere. Park_LcdCharge rows
            // have no paytype, so their whole Amount lands in OutXJ. InYHK adds c.InYHK and
            // d.InYHK, and each side is wrapped in isnull so that a day missing on one side still
            // sums. For example, 10 in-lot at paytype 4 plus 5 on exit at paytype 21 gives 15.
            string sql = @"select e.stat_date,c.date1,c.InXJ,c.InWX,c.InZFB,c.InYHDZ,(isnull(c.InYHK,0)+isnull(d.InYHK,0)) InYHK,c.InCZK,c.InQT,
                                  d.date2,d.OutXJ,d.OutWX,d.OutZFB,d.OutYHDZ,d.OutYHK,d.OutCZK,d.OutQT
                             from
                                (
	                                -- 生成2个日期间的连续日期列表
	                                select convert(varchar(10),dateadd(day,number,@Begin),23) as stat_date
	                                 from master.dbo.spt_values  
	                                 where type ='P' and number <=DATEDIFF(day, @Begin,   @End)
                                )e 
                                left join 
                                (
                                  -- Park_InChargeCenter 场内收费
	                                select stat_date date1,sum(InXJ)InXJ, sum(InWX)InWX, sum(InZFB)InZFB, sum(InYHDZ)InYHDZ, sum(InYHK)InYHK, sum(InCZK)InCZK, sum(InQT)InQT
	                                from 
	                                ( 	SELECT paytype,CONVERT(VARCHAR(10),ChargeDateTime,21) AS stat_date	
		                                ,(CASE WHEN paytype = 2 THEN isnull(Amount,0) ELSE 0 END) AS InXJ
		                                ,(CASE WHEN paytype = 7 THEN isnull(Amount,0) ELSE 0 END) AS InWX
		                                ,(CASE WHEN paytype in (5,11) THEN isnull(Amount,0) ELSE 0 END) AS InZFB
		                                ,(CASE WHEN paytype in (13,14,15,16,17,18,19,20,50,52,53) THEN isnull(Amount,0) ELSE 0 END) AS InYHDZ
		                                ,(CASE WHEN paytype in (4,21) THEN isnull(Amount,0) ELSE 0 END) AS InYHK
		                                ,(CASE WHEN paytype = 3 THEN isnull(Amount,0) ELSE 0 END) AS InCZK
		                                ,(CASE WHEN paytype in (6,8,10,12,22) THEN isnull(Amount,0) ELSE 0 END) AS InQT
		                                from Park_InChargeCenter  
		                                 WHERE ChargeDateTime between @Begin and @End

	                                ) a
	                                group by stat_date
                                ) c on e.stat_date=c.date1

                                left join		                   
                                (
	                                --	出口收费		
	                                select stat_date date2, sum(OutXJ)OutXJ, sum(OutWX)OutWX, sum(OutZFB)OutZFB, sum(OutYHDZ)OutYHDZ, sum(OutYHK)OutYHK, sum(OutCZK)OutCZK, sum(OutQT)OutQT, sum(InYHK)InYHK
	                                from 
	                                ( 	               
		                                --Park_InOutDataDetail
		                                SELECT paytype,CONVERT(VARCHAR(10),ChargeDateTime,21) AS stat_date	
			                                ,(CASE WHEN paytype = 2 THEN isnull(Amount,0) ELSE 0 END) AS OutXJ
			                                ,(CASE WHEN paytype = 7 THEN isnull(Amount,0) ELSE 0 END) AS OutWX
			                                ,(CASE WHEN paytype in (5,11) THEN isnull(Amount,0) ELSE 0 END) AS OutZFB
			                                ,(CASE WHEN paytype in (13,14,15,16,17,18,19,20,50,52,53) THEN isnull(Amount,0) ELSE 0 END) AS OutYHDZ
			                                ,(CASE WHEN paytype = 4 THEN isnull(Amount,0) ELSE 0 END) AS OutYHK
			                                ,(CASE WHEN paytype = 3 THEN isnull(Amount,0) ELSE 0 END) AS OutCZK
			                                ,(CASE WHEN paytype in (6,8,10,12,22) THEN isnull(Amount,0) ELSE 0 END) AS OutQT
			                                ,(CASE WHEN paytype = 21 THEN isnull(Amount,0) ELSE 0 END) AS InYHK
			                                from Park_InOutDataDetail  
			                                 WHERE ChargeDateTime between @Begin and @End 
		                                union all
		                                -- Park_InOutDetail2
		                                SELECT paytype,CONVERT(VARCHAR(10),ChargeDateTime,21) AS stat_date	
			                                ,(CASE WHEN paytype = 2 THEN isnull(Amount,0) ELSE 0 END) AS OutXJ
			                                ,(CASE WHEN paytype = 7 THEN isnull(Amount,0) ELSE 0 END) AS OutWX
			                                ,(CASE WHEN paytype in (5,11) THEN isnull(Amount,0) ELSE 0 END) AS OutZFB
			                                ,(CASE WHEN paytype in (13,14,15,16,17,18,19,20,50,52,53) THEN isnull(Amount,0) ELSE 0 END) AS OutYHDZ
			                                ,(CASE WHEN paytype = 4 THEN isnull(Amount,0) ELSE 0 END) AS OutYHK
			                                ,(CASE WHEN paytype = 3 THEN isnull(Amount,0) ELSE 0 END) AS OutCZK
			                                ,(CASE WHEN paytype in (6,8,10,12,22) THEN isnull(Amount,0) ELSE 0 END) AS OutQT
			                                ,(CASE WHEN paytype = 21 THEN isnull(Amount,0) ELSE 0 END) AS InYHK
			                                from  Park_InOutDataDetail2  
			                                 WHERE ChargeDateTime between @Begin and @End
		                                union all
		                                -- Park_InOutChargeCenter
		                                SELECT paytype,CONVERT(VARCHAR(10),ChargeDateTime,21) AS stat_date	
			                                ,(CASE WHEN paytype = 2 THEN isnull(Amount,0) ELSE 0 END) AS OutXJ
			                                ,(CASE WHEN paytype = 7 THEN isnull(Amount,0) ELSE 0 END) AS OutWX
			                                ,(CASE WHEN paytype in (5,11) THEN isnull(Amount,0) ELSE 0 END) AS OutZFB
			                                ,(CASE WHEN paytype in (13,14,15,16,17,18,19,20,50,52,53) THEN isnull(Amount,0) ELSE 0 END) AS OutYHDZ
			                                ,(CASE WHEN paytype = 4 THEN isnull(Amount,0) ELSE 0 END) AS OutYHK
			                                ,(CASE WHEN paytype = 3 THEN isnull(Amount,0) ELSE 0 END) AS OutCZK
			                                ,(CASE WHEN paytype in (6,8,10,12,22) THEN isnull(Amount,0) ELSE 0 END) AS OutQT
			                                ,(CASE WHEN paytype = 21 THEN isnull(Amount,0) ELSE 0 END) AS InYHK
			                                from  Park_InOutChargeCenter  
			                                 WHERE ChargeDateTime between @Begin and @End 
                                        union all 
                                        -- Park_LcdCharge
                                        SELECT null as paytype,CONVERT(VARCHAR(10),OperTime,21) AS stat_date	
			                                ,Amount AS OutXJ
			                                ,0 AS OutWX
			                                ,0 AS OutZFB
			                                ,0 AS OutYHDZ
			                                ,0 AS OutYHK
			                                ,0 AS OutCZK
			                                ,0 AS OutQT
			                                ,0 AS InYHK
			                                from  Park_LcdCharge 
			                                 WHERE OperTime between @Begin and @End
	                                ) b
	                                group by stat_date
                                ) d on e.stat_date=d.date2
                                order by e.stat_date";

            // The same parameter array feeds the inline text. @Begin and @End appear many times in
            // the SQL, but one named parameter serves every occurrence. The type 'P' rows of
            // master.dbo.spt_values are consecutive integers from 0, so a range two days apart
            // yields numbers 0, 1 and 2, which is three date rows. BETWEEN is inclusive at both
            // ends, so a charge stamped exactly at end is counted. The days come back ordered by
            // the day string.
            DataSet ds = DbHelperMSSQL.Query(sql, parameters, 1800);
            IList<VW_Park_Day_DalroVia> list = new List<VW_Park_Day_DalroVia>();
            // Only the first table is read; the inline query returns a single result set.
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    VW_Park_Day_DalroVia model = new VW_Park_Day_DalroVia();
                    model.stat_date = Convert.ToString(item["stat_date"]);
                    // SafeToDecimal is used here instead of Convert because the left joins leave
                    // whole columns NULL on days with no in-lot or no exit records.
                    model.InXJ = item["InXJ"].SafeToDecimal();
                    model.InWX = item["InWX"].SafeToDecimal();
                    model.InZFB = item["InZFB"].SafeToDecimal();
                    model.InYHDZ = item["InYHDZ"].SafeToDecimal();
                    // This is the combined value from the SQL, in-lot plus the exit-side InYHK
                    // column. The exit-side sum of that column is not mapped separately.
                    model.InYHK = item["InYHK"].SafeToDecimal();
                    model.InCZK = item["InCZK"].SafeToDecimal();
                    model.InQT = item["InQT"].SafeToDecimal();
                    // Exit columns come from d. On a day with no exit records, or no
                    // Park_LcdCharge rows either, they are NULL in the result.
                    model.OutXJ = item["OutXJ"].SafeToDecimal();
                    model.OutWX = item["OutWX"].SafeToDecimal();
                    model.OutZFB = item["OutZFB"].SafeToDecimal();
                    model.OutYHDZ = item["OutYHDZ"].SafeToDecimal();
                    model.OutYHK = item["OutYHK"].SafeToDecimal();
                    model.OutCZK = item["OutCZK"].SafeToDecimal();
                    model.OutQT = item["OutQT"].SafeToDecimal();
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// 按查询权限，按日统计场内及出口各支付方式的收费
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_Park_Day_DalroVia> DayDalroViaHf(DateTime begin, DateTime end, string queryAuthority)
        {
            // Same day-by-day breakdown as DayDalroVia, but every source table is filtered by
            // RecordFlag equal to the query-authority string. The paytype buckets also differ:
            // here paytype 21 counts as In/OutQT rather than YHK, so the two reports do not give
            // equal bucket figures for the same data.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime),
                         new SqlParameter("@QueryAuthority", SqlDbType.VarChar) };
            parameters[0].Value = begin;
            parameters[1].Value = end;
            parameters[2].Value = queryAuthority;

            // Selects c.* and d.*, so the result also carries date1 and date2. Because c and d
            // rename their day column, e.stat_date is the only stat_date in the output. Only rows
            // whose RecordFlag equals @QueryAuthority are summed, including the Park_LcdCharge
            // rows. A NULL RecordFlag never matches. Unlike DayDalroVia, InYHK and OutYHK here
            // come from their own side only.
            string sql = @"select e.stat_date,c.*,d.* from
                                (
	                                -- 生成2个日期间的连续日期列表
	                                select convert(varchar(10),dateadd(day,number,@Begin),23) as stat_date
	                                 from master.dbo.spt_values  
	                                 where type ='P' and number <=DATEDIFF(day, @Begin,   @End)
                                )e 
                                left join 
                                (
                                  -- Park_InChargeCenter 场内收费
	                                select stat_date date1,sum(InXJ)InXJ, sum(InWX)InWX, sum(InZFB)InZFB, sum(InYHDZ)InYHDZ, sum(InYHK)InYHK, sum(InCZK)InCZK, sum(InQT)InQT
	                                from 
	                                ( 	SELECT paytype,CONVERT(VARCHAR(10),ChargeDateTime,21) AS stat_date	
		                                ,(CASE WHEN paytype = 2 THEN isnull(Amount,0) ELSE 0 END) AS InXJ
		                                ,(CASE WHEN paytype = 7 THEN isnull(Amount,0) ELSE 0 END) AS InWX
		                                ,(CASE WHEN paytype in (5,11) THEN isnull(Amount,0) ELSE 0 END) AS InZFB
		                                ,(CASE WHEN paytype in (13,14,15,16,17,18,19,20,50,52,53) THEN isnull(Amount,0) ELSE 0 END) AS InYHDZ
		                                ,(CASE WHEN paytype = 4 THEN isnull(Amount,0) ELSE 0 END) AS InYHK
		                                ,(CASE WHEN paytype = 3 THEN isnull(Amount,0) ELSE 0 END) AS InCZK
		                                ,(CASE WHEN paytype in (6,8,10,12,21,22) THEN isnull(Amount,0) ELSE 0 END) AS InQT
		                                from Park_InChargeCenter  
		                                 WHERE ChargeDateTime between @Begin and @End and RecordFlag = @QueryAuthority

	                                ) a
	                                group by stat_date
                                ) c on e.stat_date=c.date1

                                left join		                   
                                (
	                                --	出口收费		
	                                select stat_date date2, sum(OutXJ)OutXJ, sum(OutWX)OutWX, sum(OutZFB)OutZFB, sum(OutYHDZ)OutYHDZ, sum(OutYHK)OutYHK, sum(OutCZK)OutCZK, sum(OutQT)OutQT
	                                from 
	                                ( 	               
		                                --Park_InOutDataDetail
		                                SELECT paytype,CONVERT(VARCHAR(10),ChargeDateTime,21) AS stat_date	
			                                ,(CASE WHEN paytype = 2 THEN isnull(Amount,0) ELSE 0 END) AS OutXJ
			                                ,(CASE WHEN paytype = 7 THEN isnull(Amount,0) ELSE 0 END) AS OutWX
			                                ,(CASE WHEN paytype in (5,11) THEN isnull(Amount,0) ELSE 0 END) AS OutZFB
			                                ,(CASE WHEN paytype in (13,14,15,16,17,18,19,20,50,52,53) THEN isnull(Amount,0) ELSE 0 END) AS OutYHDZ
			                                ,(CASE WHEN paytype = 4 THEN isnull(Amount,0) ELSE 0 END) AS OutYHK
			                                ,(CASE WHEN paytype = 3 THEN isnull(Amount,0) ELSE 0 END) AS OutCZK
			                                ,(CASE WHEN paytype in (6,8,10,12,21,22) THEN isnull(Amount,0) ELSE 0 END) AS OutQT
			                                from Park_InOutDataDetail  
			                                 WHERE ChargeDateTime between @Begin and @End and RecordFlag = @QueryAuthority
		                                union all
		                                -- Park_InOutDetail2
		                                SELECT paytype,CONVERT(VARCHAR(10),ChargeDateTime,21) AS stat_date	
			                                ,(CASE WHEN paytype = 2 THEN isnull(Amount,0) ELSE 0 END) AS OutXJ
			                                ,(CASE WHEN paytype = 7 THEN isnull(Amount,0) ELSE 0 END) AS OutWX
			                                ,(CASE WHEN paytype in (5,11) THEN isnull(Amount,0) ELSE 0 END) AS OutZFB
			                                ,(CASE WHEN paytype in (13,14,15,16,17,18,19,20,50,52,53) THEN isnull(Amount,0) ELSE 0 END) AS OutYHDZ
			                                ,(CASE WHEN paytype = 4 THEN isnull(Amount,0) ELSE 0 END) AS OutYHK
			                                ,(CASE WHEN paytype = 3 THEN isnull(Amount,0) ELSE 0 END) AS OutCZK
			                                ,(CASE WHEN paytype in (6,8,10,12,21,22) THEN isnull(Amount,0) ELSE 0 END) AS OutQT
			                                from  Park_InOutDataDetail2  
			                                 WHERE ChargeDateTime between @Begin and @End and RecordFlag = @QueryAuthority
		                                union all
		                                -- Park_InOutChargeCenter
		                                SELECT paytype,CONVERT(VARCHAR(10),ChargeDateTime,21) AS stat_date	
			                                ,(CASE WHEN paytype = 2 THEN isnull(Amount,0) ELSE 0 END) AS OutXJ
			                                ,(CASE WHEN paytype = 7 THEN isnull(Amount,0) ELSE 0 END) AS OutWX
			                                ,(CASE WHEN paytype in (5,11) THEN isnull(Amount,0) ELSE 0 END) AS OutZFB
			                                ,(CASE WHEN paytype in (13,14,15,16,17,18,19,20,50,52,53) THEN isnull(Amount,0) ELSE 0 END) AS OutYHDZ
			                                ,(CASE WHEN paytype = 4 THEN isnull(Amount,0) ELSE 0 END) AS OutYHK
			                                ,(CASE WHEN paytype = 3 THEN isnull(Amount,0) ELSE 0 END) AS OutCZK
			                                ,(CASE WHEN paytype in (6,8,10,12,21,22) THEN isnull(Amount,0) ELSE 0 END) AS OutQT
			                                from  Park_InOutChargeCenter  
			                                 WHERE ChargeDateTime between @Begin and @End and RecordFlag = @QueryAuthority
                                        union all 
                                        -- Park_LcdCharge
                                        SELECT null as paytype,CONVERT(VARCHAR(10),OperTime,21) AS stat_date	
			                                ,Amount AS OutXJ
			                                ,0 AS OutWX
			                                ,0 AS OutZFB
			                                ,0 AS OutYHDZ
			                                ,0 AS OutYHK
			                                ,0 AS OutCZK
			                                ,0 AS OutQT
			                                from  Park_LcdCharge 
			                                 WHERE OperTime between @Begin and @End and RecordFlag = @QueryAuthority
	                                ) b
	                                group by stat_date
                                ) d on e.stat_date=d.date2
                                order by e.stat_date";

            // The same parameter array fills every @QueryAuthority occurrence in the text, along
            // with the dates.
            DataSet ds = DbHelperMSSQL.Query(sql, parameters, 1800);
            IList<VW_Park_Day_DalroVia> list = new List<VW_Park_Day_DalroVia>();
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    VW_Park_Day_DalroVia model = new VW_Park_Day_DalroVia();
                    model.stat_date = Convert.ToString(item["stat_date"]);
                    // NULLs from the outer joins on days with no matching records are why
                    // SafeToDecimal is used for each bucket.
                    model.InXJ = item["InXJ"].SafeToDecimal();
                    model.InWX = item["InWX"].SafeToDecimal();
                    model.InZFB = item["InZFB"].SafeToDecimal();
                    model.InYHDZ = item["InYHDZ"].SafeToDecimal();
                    model.InYHK = item["InYHK"].SafeToDecimal();
                    model.InCZK = item["InCZK"].SafeToDecimal();
                    model.InYHK = item["InYHK"].SafeToDecimal();
                    model.InCZK = item["InCZK"].SafeToDecimal();
                    model.InQT = item["InQT"].SafeToDecimal();
                    model.OutXJ = item["OutXJ"].SafeToDecimal();
                    model.OutWX = item["OutWX"].SafeToDecimal();
                    model.OutZFB = item["OutZFB"].SafeToDecimal();
                    model.OutYHDZ = item["OutYHDZ"].SafeToDecimal();
                    model.OutYHK = item["OutYHK"].SafeToDecimal();
                    model.OutCZK = item["OutCZK"].SafeToDecimal();
                    model.OutYHK = item["OutYHK"].SafeToDecimal();
                    model.OutCZK = item["OutCZK"].SafeToDecimal();
                    model.OutQT = item["OutQT"].SafeToDecimal();
                    list.Add(model);
                }
            }
            return list;
        }

        #region 日报表
        /// <summary>
        /// 根据过滤条件分页，返回集合实体
        /// </summary>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="Where">过滤条件</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="RecordCount">总记录数</param>
        /// <returns>List</returns>
        public IList<Entity.VW_Park_InOutDataList> GetList_TelneVia(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The same Pageation call and mapping as GetList: same view, key column and two-table
            // result. A change to the paging contract has to be made in GetList, this method and
            // GetMonthReportList alike.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";//避免存储过程拼接报错
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
				    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_Park_InOutDataList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CardNo";
            // The procedure returns the page in table 0 and the total count in table 1, exactly as
            // in GetList.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.VW_Park_InOutDataList> list = new List<Entity.VW_Park_InOutDataList>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = Entity.VW_Park_InOutDataList.GetList(ds.Tables[0]);
                }
                // The count is parsed from text. A missing second table or a NULL count throws
                // here, after the page has already been mapped.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }


        /// <summary>
        /// 根据时间段返回记录集
        /// 日报表查询
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_Query_TelneVia(DateTime begin, DateTime end)
        {
            // Calls the same VW_Park_Day_Query procedure as GetListForVW_Park_Day_Query but
            // returns VW_TelneVia_Park_Day_Query entities. Each row is handed whole to that
            // entity's constructor.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            // Has no extra 1800 argument, unlike the workstation, operator and detail methods in
            // this region.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_Query", parameters, "ds");
            IList<VW_TelneVia_Park_Day_Query> list = new List<VW_TelneVia_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // The row-to-property mapping, and whatever it does with absent or NULL
                        // columns, lives in the constructor that takes the DataRow, not here.
                        VW_TelneVia_Park_Day_Query model = new VW_TelneVia_Park_Day_Query(ds.Tables[0].Rows[i]);

                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 根据时间段和查询权限返回记录集
        /// 日报表查询
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_TelneVia_Park_Day_Query> GetListForHF_VW_Park_Day_Query(DateTime begin, DateTime end, string queryAuthority = "0")
        {
            // Daily report from HF_VW_Park_Day_Query with a query-authority filter. When the
            // caller omits queryAuthority, the string "0" is sent.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime),
                         new SqlParameter("@QueryAuthority", SqlDbType.VarChar)};
            parameters[0].Value = begin;
            parameters[1].Value = end;
            parameters[2].Value = queryAuthority;

            // The rows are passed to the same DataRow constructor as the plain daily query, so
            // both procedures must return columns that constructor can read.
            DataSet ds = DbHelperMSSQL.RunProcedure("HF_VW_Park_Day_Query", parameters, "ds");
            IList<VW_TelneVia_Park_Day_Query> list = new List<VW_TelneVia_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_TelneVia_Park_Day_Query model = new VW_TelneVia_Park_Day_Query(ds.Tables[0].Rows[i]);

                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 按工作站统计收费
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_QueryWorkStationNo_TelneVia(DateTime begin, DateTime end)
        {
            // Per-workstation charges from the same VW_Park_Day_WorkStationNo procedure as
            // GetListForVW_Park_Day_QueryWorkStationNo. This version also reads DayCharge and
            // NightCharge into the TelneVia entity.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            // Passes 1800 as the extra helper argument here, whereas the other method calling this
            // procedure does not.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_WorkStationNo", parameters, "ds", 1800);
            IList<VW_TelneVia_Park_Day_Query> list = new List<VW_TelneVia_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_TelneVia_Park_Day_Query model = new VW_TelneVia_Park_Day_Query();
                        model.ChargeDate = ds.Tables[0].Rows[i]["ChargeDate"].ToString();
                        model.WorkstationNo = ds.Tables[0].Rows[i]["WorkstationNo"].ToString();
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());
                        model.SelfOvercharged = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfOvercharged"].ToString());

                        // DayCharge and NightCharge are required like the other decimals. If the
                        // procedure does not return them, or returns NULL, the whole call throws.
                        model.DayCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["DayCharge"].ToString());
                        model.NightCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["NightCharge"].ToString());

                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 按工作站统计收费（按查询权限）
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_QueryWorkStationNo_HF(DateTime begin, DateTime end, string queryAuthority = "0")
        {
            // Per-workstation charges restricted by query authority, from
            // VW_Park_Day_WorkStationNo_HF. The default authority is "0", and the mapping is the
            // same as the TelneVia workstation method.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime),
                         new SqlParameter("@queryAuthority", SqlDbType.VarChar)};
            parameters[0].Value = begin;
            parameters[1].Value = end;
            parameters[2].Value = queryAuthority;

            // The parameter is named "@queryAuthority" in lower camel case, where the other
            // methods use "@QueryAuthority". The procedure's declared name is what it has to
            // match.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_WorkStationNo_HF", parameters, "ds", 1800);
            IList<VW_TelneVia_Park_Day_Query> list = new List<VW_TelneVia_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Every mapped column is required; none has a fallback.
                        VW_TelneVia_Park_Day_Query model = new VW_TelneVia_Park_Day_Query();
                        model.ChargeDate = ds.Tables[0].Rows[i]["ChargeDate"].ToString();
                        model.WorkstationNo = ds.Tables[0].Rows[i]["WorkstationNo"].ToString();
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());
                        model.SelfOvercharged = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfOvercharged"].ToString());

                        model.DayCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["DayCharge"].ToString());
                        model.NightCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["NightCharge"].ToString());

                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 按收费员统计收费
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_QueryOperName_TelneVia(DateTime begin, DateTime end)
        {
            // Per-operator charges from VW_Park_Day_OperName with day and night splits. It
            // additionally reads DZPay, which falls back to zero, and Cash, which is only set when
            // present.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            // Same procedure as GetListForVW_Park_Day_QueryOperName, called here with the extra
            // 1800 argument.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_OperName", parameters, "ds", 1800);
            IList<VW_TelneVia_Park_Day_Query> list = new List<VW_TelneVia_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_TelneVia_Park_Day_Query model = new VW_TelneVia_Park_Day_Query();
                        model.ChargeDate = ds.Tables[0].Rows[i]["ChargeDate"].ToString();
                        model.OperName = ds.Tables[0].Rows[i]["OperName"].ToString();
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());
                        model.SelfOvercharged = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfOvercharged"].ToString());

                        model.DayCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["DayCharge"].ToString());
                        model.NightCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["NightCharge"].ToString());

                        // A NULL DZPay renders as empty text and is mapped to 0 instead of
                        // throwing. Any other text still has to parse as a decimal.
                        model.DZPay = ds.Tables[0].Rows[i]["DZPay"].ToString() == "" ? 0 : Convert.ToDecimal(ds.Tables[0].Rows[i]["DZPay"].ToString());
                        // A NULL Cash is skipped, leaving the property at whatever the entity sets
                        // by default. A result with no Cash column still throws at the indexer.
                        if (ds.Tables[0].Rows[i]["Cash"] != System.DBNull.Value)
                        {
                            // The value is converted directly from the cell object, without going
                            // through text.
                            model.Cash = Convert.ToDecimal(ds.Tables[0].Rows[i]["Cash"]);
                        }
                        list.Add(model);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 按收费员统计收费（按查询权限）
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_QueryOperName_HF(DateTime begin, DateTime end, string queryAuthority)
        {
            // Per-operator charges restricted by query authority, from VW_Park_Day_OperName_HF. It
            // has the same mapping as the TelneVia operator method, with DZPay defaulting to zero,
            // but Cash is not read at all.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime),
                         new SqlParameter("@QueryAuthority", SqlDbType.VarChar)};
            parameters[0].Value = begin;
            parameters[1].Value = end;
            parameters[2].Value = queryAuthority;

            // The authority string is bound as @QueryAuthority and the 1800 argument is passed,
            // like the other HF report methods.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_OperName_HF", parameters, "ds", 1800);
            IList<VW_TelneVia_Park_Day_Query> list = new List<VW_TelneVia_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_TelneVia_Park_Day_Query model = new VW_TelneVia_Park_Day_Query();
                        model.ChargeDate = ds.Tables[0].Rows[i]["ChargeDate"].ToString();
                        model.OperName = ds.Tables[0].Rows[i]["OperName"].ToString();
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());
                        model.SelfOvercharged = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfOvercharged"].ToString());

                        model.DayCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["DayCharge"].ToString());
                        model.NightCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["NightCharge"].ToString());

                        // Same empty-text check as in the TelneVia operator method, so a NULL
                        // DZPay becomes 0.
                        model.DZPay = ds.Tables[0].Rows[i]["DZPay"].ToString() == "" ? 0 : Convert.ToDecimal(ds.Tables[0].Rows[i]["DZPay"].ToString());

                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        ///收费明细
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_QueryFree_TelneVia(DateTime begin, DateTime end)
        {
            // Per-record charge detail from VW_Park_Day_Free, with the same repurposed properties
            // as GetListForVW_Park_Day_QueryFree plus the day and night charge split.
            SqlParameter[] parameters = { 
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            // The extra 1800 argument is passed here, unlike the earlier detail method on the same
            // procedure.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Day_Free", parameters, "ds", 1800);
            IList<VW_TelneVia_Park_Day_Query> list = new List<VW_TelneVia_Park_Day_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_TelneVia_Park_Day_Query model = new VW_TelneVia_Park_Day_Query();
                        model.WorkstationNo = ds.Tables[0].Rows[i]["WorkstationNo"].ToString();
                        // Same format as the earlier detail method: entry time as "yyyy-MM-dd
                        // HH:mm:ss", and a NULL entry time throws.
                        model.ChargeDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["InDateTime"]).ToString("yyyy-MM-dd HH:mm:ss"); //入场时间
                        model.ChargeDateTime = Convert.ToDateTime(ds.Tables[0].Rows[i]["ChargeDateTime"].ToString());
                        model.SelfWorkstationNo = ds.Tables[0].Rows[i]["numno"].ToString();//缴费员
                        model.SelfOperName = ds.Tables[0].Rows[i]["LicensePlate"].ToString();//离场车牌
                        model.OperName = ds.Tables[0].Rows[i]["OperName"].ToString();//入场车牌
                        model.PayWorkstationNo = ds.Tables[0].Rows[i]["Remark"].ToString();//支付方式
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());

                        // DayCharge and NightCharge must be present and non-null in every detail
                        // row, or the call fails.
                        model.DayCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["DayCharge"].ToString());
                        model.NightCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["NightCharge"].ToString());

                        list.Add(model);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 月报表

        /// <summary>
        /// 根据过滤条件分页，返回集合实体
        /// </summary>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="Where">过滤条件</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="RecordCount">总记录数</param>
        /// <returns>List</returns>
        public IList<Entity.VW_Park_InOutDataList> GetMonthReportList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The third copy of the paged view query. Its behaviour for empty Where, RecordCount
            // and the two-table result is identical to GetList.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";//避免存储过程拼接报错
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
				    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_Park_InOutDataList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CardNo";
            // Same Pageation call as GetList, with the same fixed view name and key column.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.VW_Park_InOutDataList> list = new List<Entity.VW_Park_InOutDataList>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = Entity.VW_Park_InOutDataList.GetList(ds.Tables[0]);
                }
                // Total count from table 1. It is left unchanged if the helper returns null.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        /// <summary>
        /// 根据时间段返回记录集
        /// </summary>
        /// <param name="begin">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="queryAuthority">查询权限</param>
        /// <returns></returns>
        public IList<VW_Park_Month_Query> GetMonthReport(DateTime begin, DateTime end, string queryAuthority)
        {
            // Monthly summary from VW_Park_Month_Query. Only begin and end are sent to the
            // procedure. Each row goes to the VW_Park_Month_Query constructor that takes a
            // DataRow.
            SqlParameter[] parameters = {
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime)};
            parameters[0].Value = begin;
            parameters[1].Value = end;

            // Called without the extra 1800 argument.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Month_Query", parameters, "ds");
            IList<VW_Park_Month_Query> list = new List<VW_Park_Month_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Column mapping, and its handling of NULLs, is done by the entity
                        // constructor.
                        VW_Park_Month_Query model = new VW_Park_Month_Query(ds.Tables[0].Rows[i]);

                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Monthly charges per workstation from VW_Park_Month_WorkStationNo, restricted by the
        /// query-authority string. Every mapped column is required.
        /// </summary>
        public IList<VW_Park_Month_Query> GetWorkStationNoReport(DateTime begin, DateTime end, string queryAuthority)
        {
            SqlParameter[] parameters = {
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime),
                       new SqlParameter("@QueryAuthority",SqlDbType.VarChar)};
            parameters[0].Value = begin;
            parameters[1].Value = end;
            parameters[2].Value = queryAuthority;

            // Runs without the extra 1800 argument, although the daily workstation reports in the
            // region above pass it.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Month_WorkStationNo", parameters, "ds");
            IList<VW_Park_Month_Query> list = new List<VW_Park_Month_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_Park_Month_Query model = new VW_Park_Month_Query();
                        model.WorkstationNo = ds.Tables[0].Rows[i]["WorkstationNo"].ToString();
                        // ChargeMonth is parsed as an integer from text. A NULL gives empty text
                        // and throws FormatException, and a non-integer value throws as well.
                        model.ChargeMonth = Convert.ToInt32(ds.Tables[0].Rows[i]["ChargeMonth"].ToString());
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());
                        model.SelfOvercharged = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfOvercharged"].ToString());

                        // DayCharge and NightCharge are required here too.
                        model.DayCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["DayCharge"].ToString());
                        model.NightCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["NightCharge"].ToString());

                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Monthly charges per operator from VW_Park_Month_OperName, restricted by the
        /// query-authority string. It has the same required columns as the workstation version,
        /// plus an optional Cash.
        /// </summary>
        public IList<VW_Park_Month_Query> GetWorkOperNameReport(DateTime begin, DateTime end, string queryAuthority)
        {
            SqlParameter[] parameters = {
						new SqlParameter("@Begin", SqlDbType.DateTime),
					     new SqlParameter("@End", SqlDbType.DateTime),
                       new SqlParameter("@QueryAuthority",SqlDbType.VarChar)};
            parameters[0].Value = begin;
            parameters[1].Value = end;
            parameters[2].Value = queryAuthority;

            // The authority goes in as @QueryAuthority, and there is no extra 1800 argument.
            DataSet ds = DbHelperMSSQL.RunProcedure("VW_Park_Month_OperName", parameters, "ds");
            IList<VW_Park_Month_Query> list = new List<VW_Park_Month_Query>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        VW_Park_Month_Query model = new VW_Park_Month_Query();
                        // OperName is the row's key within a month. A NULL becomes empty text, so
                        // unnamed operators appear with a blank name.
                        model.OperName = ds.Tables[0].Rows[i]["OperName"].ToString();
                        // ChargeMonth follows the same integer-from-text rule as in the
                        // workstation report.
                        model.ChargeMonth = Convert.ToInt32(ds.Tables[0].Rows[i]["ChargeMonth"].ToString());
                        model.Aeceivable = Convert.ToDecimal(ds.Tables[0].Rows[i]["Aeceivable"].ToString());
                        model.Discount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Discount"].ToString());
                        model.ScoreDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ScoreDiscount"].ToString());
                        model.ShoppingBillDiscount = Convert.ToDecimal(ds.Tables[0].Rows[i]["ShoppingBillDiscount"].ToString());
                        model.Charge = Convert.ToDecimal(ds.Tables[0].Rows[i]["Charge"].ToString());
                        model.FreeCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["FreeCharge"].ToString());
                        model.Amount = Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"].ToString());
                        model.SelfOvercharged = Convert.ToDecimal(ds.Tables[0].Rows[i]["SelfOvercharged"].ToString());

                        model.DayCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["DayCharge"].ToString());
                        model.NightCharge = Convert.ToDecimal(ds.Tables[0].Rows[i]["NightCharge"].ToString());

                        // A NULL Cash leaves the property at the entity's default. A missing Cash
                        // column throws at the indexer instead.
                        if (ds.Tables[0].Rows[i]["Cash"] != System.DBNull.Value)
                        {
                            model.Cash = Convert.ToDecimal(ds.Tables[0].Rows[i]["Cash"]);
                        }

                        // Each row is added once all required fields have converted; one bad row
                        // fails the whole call.
                        list.Add(model);
                    }
                }
            }
            // Rows are returned in the procedure's order; nothing here sorts them by month or
            // operator.
            return list;
        }
        #endregion
        
    }
}
