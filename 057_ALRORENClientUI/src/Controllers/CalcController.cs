/*
 * Handles a signed pricing request for a parking credential. The JSON body is logged and its
 * signature is checked against the branch private key. Request fields are then turned into a
 * CalcParameter, and the park calculator either prices the stay or clones an existing order. When
 * enabled, the charge area number is then set from the vehicle's record flag. Every outcome is
 * wrapped in a timestamped ResJsonPacket, logged and returned as JSON, so callers always get a
 * body rather than an HTTP error.
 */
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Center.Configurations;
using ALROREN.Park;
using ALROREN.Pub;
using ALROREN.Pub.SysInfoSet;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using ALROREN.Park.Charge;
using System.Web.Http;
using ALROREN.Park.Car;
using TordeNia.Common;

namespace ALROREN.Client.UI.Controllers
{
    public class CalcController : ApiController
    {
        public object Post([FromBody]JObject value)
        {
            ResJsonPacket res = new ResJsonPacket();
            CalcResult calcRslt = null;
            // These are the defaults kept when a matching request field is missing or empty:
            // carType stays -1, while operId and ctrlAddr stay 0.
            int ctrlAddr = 0, operId = 0, carType = -1;
            try
            {
                // A null body throws here, and the general catch turns that into code 500.
                string reqString = value.ToString(Formatting.None);
                // The managed thread id is logged so this request line can be paired with the
                // response line written at the end.
                Models.Logger.Log($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")} calc-req[{System.Threading.Thread.CurrentThread.ManagedThreadId}]:{reqString}\r\n");

                CenterSection section = System.Configuration.ConfigurationManager.GetSection("c") as CenterSection;
                ReqJsonPacket jReq = ReqJsonPacket.Create(value);
                // A failed check throws and is answered with code 500, and nothing is calculated.
                bool verify = jReq.Verify(section.Branch.PrivateKey);
                if (!verify) throw new Exception("请求包签名错误");
              

                PubFactory pubFactory = new PubFactory();
                ISysInfoSetService isetService = pubFactory.GetService<ISysInfoSetService>();
                ParkFactory parkFactory = new ParkFactory();
                CalcBase calc = parkFactory.CreateCalculator();
                CalcParameter cp = new CalcParameter();
                cp.Credential = jReq.Data["credential"].ToString();
                cp.CredentialType = (int)jReq.Data["credentialtype"];
                // A missing or empty end time falls back to CalcBase.UnixOrigin instead of being
                // left unset.
                if (jReq.Data["calcendtime"] == null || jReq.Data["calcendtime"].ToString() == "")
                {
                    cp.CalcEndTime = CalcBase.UnixOrigin;
                }
                else
                {
                    cp.CalcEndTime = (DateTime)jReq.Data["calcendtime"];
                }

                // This value is read before calculating and passed to ToJObject when the result is
                // serialized.
                string tariffCur = isetService.GetItemValue ("Parking", "TariffCur");
                if (jReq.Data["payType"] == null)
                {                    
                    cp.PayType = (ALROREN.Center.WSModel.PayType)10;                    
                }
                else
                {
                    cp.PayType = (ALROREN.Center.WSModel.PayType)(int)jReq.Data["payType"];
                }
                if (jReq.Data["wsNo"] == null)
                {
                    cp.WSNo = string.Empty;
                }
                else
                {
                    cp.WSNo = jReq.Data["wsNo"].ToString();
                }
                // An absent free minutes or free amount defaults to the string "0", while an
                // absent remark leaves FreeRemark untouched.
                if (jReq.Data["freeMinutes"] !=null)
                {
                    cp.FreeMinutes = jReq.Data["freeMinutes"].ToString() ;
                }
                else
                {
                    cp.FreeMinutes ="0";
                }
                if (jReq.Data["freeAmount"] !=null)
                {
                    cp.FreeAmount = jReq.Data["freeAmount"].ToString() ;
                }
                else
                {
                    cp.FreeAmount ="0";
                }
                if (jReq.Data["freeRemark"] !=null)
                {
                    cp.FreeRemark = jReq.Data["freeRemark"].ToString() ;
                }
                // Empty strings count as absent, but text that is not an integer aborts the
                // request. For example, "carType":"abc" ends with code 500, while "carType":""
                // keeps -1.
                if (jReq.Data["operId"] != null && jReq.Data["operId"].ToString() != "")
                {
                    if (!int.TryParse(jReq.Data["operId"].ToString(), out operId ))
                    {
                        throw new Exception("非法的操作员ID");
                    }
                }
                if (jReq.Data["carType"] != null && jReq.Data["carType"].ToString() != "")
                {
                    if (!int.TryParse(jReq.Data["carType"].ToString(), out carType))
                    {
                        throw new Exception("非法的收费车型ID");
                    }
                }
                if (jReq.Data["ctrlAddr"] != null && jReq.Data["ctrlAddr"].ToString() != "")
                {
                    if (!int.TryParse(jReq.Data["ctrlAddr"].ToString(), out ctrlAddr))
                    {
                        throw new Exception("非法的控制机地址");
                    }
                }
                cp.CarType = carType;
                cp.OperID = operId;
                cp.CtrlAddr = ctrlAddr;
                // Credential type 3 copies an existing order by credential and workstation number
                // instead of running a new calculation.
                if (cp.CredentialType == 3)
                {
                    // 保留原有支付方式                    
                    calcRslt = calc.CloneOrder(cp.Credential, cp.WSNo, cp.PayType);
                }
                else
                {
                    calcRslt = calc.Calc(cp);
                }

                // A calculator failure is rethrown so its message reaches the caller through the
                // general catch with code 500.
                if (!calcRslt.Success)
                {
                    throw new Exception(calcRslt.Message);
                }

                //启用AB区
                if (System.Configuration.ConfigurationManager.AppSettings["EnableABCharge"] == "true")
                {
                    //车辆类型管理
                    ICarService carSvr = parkFactory.GetService<ICarService>();
                    //查询认证标志
                    string RecordFlag = carSvr.GetCarRecordFlag(calcRslt.CarNo);
                    // This branch runs only when the EnableABCharge setting is exactly "true".
                    // Only flags A and B change the area number, and any other non-empty flag
                    // leaves ChargeAreaNumber as the calculator set it.
                    if (!string.IsNullOrEmpty(RecordFlag))
                    {
                        switch (RecordFlag)
                        {
                            case "A":
                                calcRslt.ChargeAreaNumber = System.Configuration.ConfigurationManager.AppSettings["NumParkA"];
                                break;
                            case "B":
                                calcRslt.ChargeAreaNumber = System.Configuration.ConfigurationManager.AppSettings["NumParkB"];
                                break;
                        }
                    }
                }

                JObject jData = calcRslt.ToJObject(tariffCur);
                res.Message = calcRslt.Message;
                // The calculator's Status goes into Code, while the packet's own Status only marks
                // that the request was handled.
                res.Code = calcRslt.Status;
                res.Status = true;
                res.Data = jData;
            }
            catch (CenterException ce)
            {
                // Center errors keep their own code and, unlike other exceptions, are not written
                // to the error log.
                res.Code = ce.Code;
                res.Status = false;
                res.Message = ce.Message;
            }
            catch (Exception ex)
            {
                res.Code = 500;
                res.Status = false;
                res.Message = ex.Message;
                Logger.GetRoot().Error("停车查询时出现错误：", ex);
            }
            // The time is set on both paths, so every response carries the moment it was produced.
            res.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            JObject jRes = res.ToJObject();
            Models.Logger.Log($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")} calc-res[{System.Threading.Thread.CurrentThread.ManagedThreadId}]:{jRes.ToString(Formatting.None)}\r\n");
            return jRes;
        }
        
    }
}
