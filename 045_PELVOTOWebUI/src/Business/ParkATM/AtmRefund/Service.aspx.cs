/*
 * Serves AJAX calls for self-service refund records. Page_Load uses reflection to pick a public
 * method of this page by the "method" request field and runs it. Each method reads a JSON array
 * from the "data" field and writes its answer straight to the response. SelfRefund either inserts
 * a refund and updates the charge record, or refreshes an existing refund and updates the
 * self-charge record with the dispensed amount. SearchRefundRecord builds a filter and writes a
 * paged list as JSON. Errors go back as a JSON object with error -1 and the message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using Utils = TordeNia.CardSystem.Function.Utils;
using System.Collections;
using PELVOTO.WebUI.Base;
using PELVOTO.Entity;
using PELVOTO.BLL;
using System.Data;

namespace PELVOTO.WebUI.Business.ParkATM.AtmRefund
{
    public partial class Service : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing name makes GetMethod throw, and an unknown name leaves method_info null.
            // Both throw outside the try, so neither produces the JSON error reply.
            string method = Request["method"];
            Type type = this.GetType();

            System.Reflection.MethodInfo method_info = type.GetMethod(method);
            if (method_info == null) throw new Exception("method is null");

            try
            {
                // The method is invoked with no arguments, so every method reachable this way must
                // be parameterless and read its input from Request. Exceptions thrown inside it
                // arrive wrapped in TargetInvocationException, so ex.Message here is the wrapper's
                // message.
                method_info.Invoke(this, null);
            }
            catch (Exception ex)
            {
                var result = new Hashtable
                                 {
                                     {"error", -1},
                                     {"message", ex.Message},
                                     {"stackTrace", ex.StackTrace}
                                 };
                WJSON(result);
            }
            finally
            {
            }
        }

        /// <summary>
        /// 写入违约金退款记录
        /// </summary>
        public void SelfRefund()
        {
            try
            {
                string data = Request["data"];
                // Each array element is a Hashtable holding one refund. A missing key makes
                // ToString throw on null, and the call drops to the catch below; items processed
                // before it stay written.
                ArrayList arrayData = (ArrayList)Utils.JSON.Decode(data);
                foreach (Hashtable item in arrayData)
                {
                    int autoId = Convert.ToInt32(item["AutoID"].ToString());
                    string refundOrder = item["RefundOrder"].ToString();
                    string deviceName = item["DeviceName"].ToString();
                    string cardNo = item["CardNo"].ToString();
                    string refundMoney = item["RefundMoney"].ToString();
                    decimal refundMoneyDecimal = Convert.ToDecimal(item["RefundMoney"].ToString());
                    DateTime refundTime = DateTime.Now;
                    PELVOTO.Entity.Park_SelfRefund model = new PELVOTO.Entity.Park_SelfRefund()
                    {
                        RefundOrder = refundOrder,
                        DeviceName = deviceName,
                        CardNo = cardNo,
                        RefundMoney = refundMoneyDecimal,
                        RefundTime = refundTime,
                        RefundState = 0,
                    };
                    // A blank OperName takes the insert path. Otherwise the record with this
                    // AutoID is reloaded and updated.
                    if (string.IsNullOrEmpty(item["OperName"].ToString()))
                    {
                        //写入记录
                        int id = PELVOTO.BLL.Park_SelfRefund.Instance().Add(model);
                        // Only a positive new id counts as success. The charge record for this
                        // refund order is then updated and "1" is written. Each successful item
                        // appends another "1", so two items produce "11".
                        if (id > 0)
                        {
                            //更新计费记录表
                            PELVOTO.BLL.Park_SelfRefund.Instance().UpdateLcdCharge(0, refundMoneyDecimal, refundOrder);
                            Response.Write("1");
                        }
                    }
                    else
                    {
                        //修改记录
                        PELVOTO.Entity.Park_SelfRefund modelRefund = PELVOTO.BLL.Park_SelfRefund.Instance().GetModel(autoId);
                        if (modelRefund != null && modelRefund.AutoID > 0)
                        {
                            // Only the time and the state are reset on the loaded record. The
                            // other values posted with the item are not copied onto it.
                            modelRefund.RefundTime = DateTime.Now;
                            modelRefund.RefundState = 0;
                            if (PELVOTO.BLL.Park_SelfRefund.Instance().Update(modelRefund))
                            {
                                //修改
                                DataSet ds = PELVOTO.BLL.Park_SelfRefund.Instance().getSelfRefundByRO(refundOrder);
                                // Expects the lookup by refund order to return at least one row.
                                // An empty table throws, and the catch writes the JSON error after
                                // any "1" already written.
                                decimal dipenseAmount = decimal.Parse(ds.Tables[0].Rows[0]["DipenseAmount"].ToString());
                                PELVOTO.BLL.Park_SelfRefund.Instance().UpdateSelfChargeRecord(refundOrder, dipenseAmount);
                                Response.Write("1");
                            }
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                WJSON(new Hashtable
                          {
                              {"error", -1},
                              {"message", ex.Message}
                          });
            }

        }

        /// <summary>
        /// 搜索退款记录
        /// </summary>
        public void SearchRefundRecord()
        {
            // Each array element writes its own JSON result, so only a single-element array gives
            // one reply.
            string data = Request["data"];
            ArrayList arrayData = (ArrayList)Utils.JSON.Decode(data);

            foreach (Hashtable item in arrayData)
            {
                DateTime begin = Convert.ToDateTime(item["begin"]);
                DateTime end = Convert.ToDateTime(item["end"]);
                // One second is added so that an end time given to the second still covers that
                // whole second. For example, an end of 18:30:00 includes records up to
                // 18:30:00.999.
                end = end.AddSeconds(1);
                string cardNo = Convert.ToString(item["CardNo"]);
                string refundOrder = Convert.ToString(item["RefundOrder"]);
                int pageIndex = Convert.ToInt32(Request["pageIndex"]);
                // The client sends pageIndex counting from zero, and it is shifted to count from
                // one, so 0 becomes 1. A negative value is clamped to 1.
                pageIndex++;
                int pageSize = Convert.ToInt32(Request["pageSize"]);
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }

                //获取参数
                string sortField = Request["sortField"];
                string sortOrder = Request["sortOrder"];

                //添加查询条件
                string where = " where RefundState = 1 ";
                // begin and end are DateTime values, so their text is never blank and both bounds
                // are always added.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(begin)))
                {
                    where += string.Format(" and ChargeTime >= '{0}' ", begin);
                }
                if (!string.IsNullOrWhiteSpace(Convert.ToString(end)))
                {
                    where += string.Format(" and ChargeTime <='{0}' ", end);
                }
                if (!string.IsNullOrWhiteSpace(cardNo))
                {
                    where += string.Format(" and CardNo  like '%{0}%' ", cardNo.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(refundOrder))
                {
                    where += string.Format(" and RefundOrder like '%{0}%' ", refundOrder.Replace("'", "''"));
                }

                WJSON(PELVOTO.BLL.Park_SelfRefund.Instance().GetListVW(pageSize, pageIndex, where, sortField, sortOrder));
            }
        }
    }
}
