/*
 * Supplies the lookup lists for the shift-handover report as JSON. Operators, workstations and
 * shift names come back as Key/Value rows aliased in SQL, and GetMinShiftTime returns the earliest
 * shift start time. Only GetOperators depends on the signed-in operator, whose settings can
 * restrict the list to that one operator.
 */
namespace PELVOTO.WebUI.Reports.ParkExchange
{
    using TordeNia.Web.Handlers;
    using TordeNia.Web.Result;

    /// <summary>
    /// Service 的摘要说明
    /// </summary>
    public class Service : DefaultHandler
    {
        public Service()
        {

        }

        #region GetOperators 获取操作员列表

        /// <summary>
        /// 获取操作员列表
        /// </summary>
        public ActionResult GetOperators()
        {
            // The current operator's CheckSelfCharge setting decides below whether the full list
            // is replaced.
            PELVOTO.Entity.Pub_Operator op = PELVOTO.BLL.Pub_Operator.Instance().GetModel((int)OperID);
            // 获取所有的操作员
            var datas = Service.Query("select OperID [Key],OperName [Value] from pub_operator");
            if (op.CheckSelfCharge)
            {
                // When CheckSelfCharge is set, the list shrinks to the operator's own row. The
                // full query above still runs first, and its result is discarded.
                datas = Service.Query("select OperID [Key],OperName [Value] from pub_operator where OperID=" + OperID);
            }
            return new JsonResult()
            {
                Data = datas
            };
        }

        #endregion

        #region GetWorkstations 获取工作站列表

        /// <summary>
        /// 获取工作站列表
        /// </summary>
        public ActionResult GetWorkstations()
        {
            var data = Service.Query("select WorkstationNo [Key],FullName [Value] from park_workstation");
            return new JsonResult()
            {
                Data = data
            };
        }

        #endregion

        #region GetShifts 获取所有的交接班名称

        /// <summary>
        /// 获取所有的交接班名称
        /// </summary>
        public ActionResult GetShifts()
        {
            var data = Service.Query("select ExchangeID [Key],ExchangeName [Value] from Park_ExchangeSet");
            return new JsonResult()
            {
                Data = data
            };
        }

        #endregion

        #region GetMinShiftTime 获取首次交接班时间

        /// <summary>
        /// 获取首次交接班时间
        /// </summary>
        public ActionResult GetMinShiftTime()
        {
            // isnull turns the null that min returns on an empty table into the SQL Server
            // datetime for zero, so GetSingle always receives a datetime value.
            string sql = @"select isnull(min(FromTime),cast(0 as datetime))  [Time]
                from Park_ExchangeSet";
            var data = Service.GetSingle<System.DateTime>(sql);
            return new JsonResult()
            {
                Data = data
            };
        }

        #endregion
    }
}
