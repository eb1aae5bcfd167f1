/*
 * Builds the exit-data request for the MIBEVIK platform. The constructor fixes Pno and stamps the
 * current time. From turns one exit record into a one-element list of ParkOutData, filling in the
 * car's entry details, discount, amounts, and entry and exit devices looked up through
 * MibevikUtil. It returns null for a null record, and it also returns null, after logging, when
 * any step of the assembly throws.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.MIBEVIK
{
    /// <summary>
    /// 出场数据请求（mibevik.base.cardata）
    /// </summary>
    [DataContract]
    public class MibevikParkOutRequest : MibevikRequest
    {
        private List<ParkOutData> dataItems;

        /// <summary>
        /// 出场数据
        /// </summary>
        [DataMember(Name = "dataItems")]
        public List<ParkOutData> DataItems
        {
            get => dataItems;
            set => dataItems = value;
        }

        public MibevikParkOutRequest()
        {
            Pno = "mibevik_park";
            // The timestamp is taken from local time at construction, with millisecond precision,
            // so a request object sent later still carries its creation time.
            Timestamp = MibevikUtil.CreateTimestamp(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
        }

        /// <summary>
        /// 由出场记录组装出场数据
        /// </summary>
        /// <param name="model">出场记录</param>
        /// <returns>出场数据列表，出错时为null</returns>
        public static List<ParkOutData> From(Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            // A null record yields null, the same result as a failed assembly, so callers cannot
            // tell the two cases apart.
            if (model == null) return null;

            var parkOuts = new List<ParkOutData>();
            try
            {
                // 出场数据
                var parkOut = new ParkOutData();
                // ItemId and InRecordId are both derived from BizSn, the first as a string.
                parkOut.ItemId = System.Convert.ToString(model.BizSn);
                // 停车场名称
                parkOut.ParkName = MibevikConfig.ParkName;
                // 停车场编号
                parkOut.ParkCode = Config.Get("system.parkID");
                // 车牌
                parkOut.CarNumber = model.CarNumber;
                // 出场时间
                parkOut.OutTime = model.ActTime;
                // 后台优惠金额（单位：元）
                parkOut.HgMoney = 0;
                // 车牌颜色
                parkOut.CarColor = MibevikUtil.GetPlateColor(model.CarNumber);

                // When no entry details are found, the discount, entry time, amounts and device
                // fields keep their default values.
                var carInDetailModel = MibevikUtil.GetCarInDetailModel(model.CarNumber);
                if (carInDetailModel != null)
                {
                    // A zero Discount gives the literal "0.00" without calling GetDiscount;
                    // otherwise the text comes from GetDiscount by plate, not from the Discount
                    // value itself.
                    if (carInDetailModel.Discount == 0)
                    {
                        parkOut.YhMoney = "0.00";
                    }
                    else
                    {
                        parkOut.YhMoney = MibevikUtil.GetDiscount(model.CarNumber);
                    }

                    // 入场时间
                    parkOut.InTime = DateUtil.ToLongText(carInDetailModel.InDate);
                    // 实收费用
                    if (carInDetailModel.Amount != null)
                    {
                        // Copied only when Amount is non-null. A value Convert.ToDecimal cannot
                        // convert throws, and From then returns null.
                        parkOut.SsMoney = System.Convert.ToDecimal(carInDetailModel.Amount);
                    }

                    // 说明：减免
                    if (carInDetailModel.IsFree && carInDetailModel.Charge != null)
                    {
                        // For a free car with a charge, the charge fills both the free and the
                        // receivable amount; for example, Charge 12 sets FreeMoney 12 and YsMoney
                        // 12. In the other branch YsMoney is left unset.
                        parkOut.FreeMoney = System.Convert.ToDecimal(carInDetailModel.Charge);
                        parkOut.YsMoney = System.Convert.ToDecimal(carInDetailModel.Charge);
                    }
                    else
                    {
                        parkOut.FreeMoney = 0; // 优惠金额合计
                    }

                    var inControllerModel = MibevikUtil.GetControllerModel(carInDetailModel.InControllerNo);
                    if (inControllerModel != null)
                    {
                        // If GetDeviceModel returns null, reading DeviceID on the next line
                        // throws, and the catch turns that into a null result.
                        var inDeviceModel = MibevikUtil.GetDeviceModel(inControllerModel.DeviceID);
                        // 入场设备编号
                        parkOut.InEquipCode = System.Convert.ToString(inDeviceModel.DeviceID);
                        // 入场设备名称
                        parkOut.InEquipName = inDeviceModel.DeviceName;
                    }
                    var outController = MibevikUtil.GetControllerModel(carInDetailModel.OutControllerNo);
                    if (outController != null)
                    {
                        var outDeviceModel = MibevikUtil.GetDeviceModel(outController.DeviceID);
                        // 出场设备编号
                        parkOut.OutEquipCode = outDeviceModel.DeviceID;
                        // 出场设备名称
                        parkOut.OutEquipName = outDeviceModel.DeviceName;
                    }
                }

                // 入场记录ID
                parkOut.InRecordId = model.BizSn;

                // 出场方式
                parkOut.OutMode = model.ActType;
                // 出场员
                parkOut.OutOperator = model.HZoperatorCode;

                // 付款方式名称（现金、微信等）
                parkOut.PayTypeName = model.PaymenType;
                
                // 备注
                parkOut.Attach = "";

                parkOuts.Add(parkOut);
            }
            catch (System.Exception ex)
            {
                // Logs the failure and discards any partial data by returning null.
                Util.Logger.GetRoot().Error("组装出场数据出现得错误：", ex);
                return null;
            }

            return parkOuts;
        }
    }
}
