/*
 * Static converters that turn local parking records into outbound models. Upload change notices
 * become free-time and device records, device status rows become status records, tariffs become
 * charge rules and car-in records become parking data. The single-item converters look their
 * source rows up through services from ObjectFactory, using the upload's TableName, PK and PKV, so
 * each item costs data-layer calls. The list converters call the single-item forms and skip null
 * results. ToChargeRules and ToParkingData differ in returning null for null or empty input.
 * Merchant and park identifiers come from Config.
 */
using System;
using System.Collections.Generic;
using tordenia.os.CATone.Token;
using tordenia.os.Common;
using tordenia.os.Custom.CyveLia.Device;
using tordenia.os.Custom.CyveLia.InOut;
using tordenia.os.Custom.CyveLia.Tariff;
using tordenia.os.Custom.CyveLia.User;
using tordenia.os.Park.Card;
using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Tariff;
using tordenia.os.Park.VideoSet;
using tordenia.os.Pub.MonDeviceStatus;
using tordenia.os.Pub.PCSet;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Pub.Upload;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    public class DataConverter
    {
        /// <summary>
        /// 监控数据转换飞凡车辆放行信息
        /// </summary>
        /// <param name="uploadModel"></param>
        /// <returns></returns>
        public static List<CarFreeTimeInfo> ToCarFreeTimeInfos(UploadModel uploadModel)
        {
            // Stays null when no card is found, so the list overload can skip this item; a PK
            // other than "UserNo" or "CardNo" also ends here with an empty list and a warning.
            List<CarFreeTimeInfo> carFreeTimeInfos = null;

            List<CardModel> cardList = new List<CardModel>();
            

            CardService service = ObjectFactory.GetService<CardService>();
            // "UserNo" loads every card of that user through a condition query; "CardNo" loads one
            // card whose number is PKV.
            if (uploadModel.PK == "UserNo")
            {            
                CardConditionModel condition = new CardConditionModel();
                condition.UserNo = uploadModel.PKV;

                cardList = service.GetCardList(condition);
            }
            else if (uploadModel.PK == "CardNo")
            {
                CardModel card = service.GetCard(uploadModel.PKV);
                if (card != null)
                {
                    cardList.Add(card);
                }
            }


            // The null check covers GetCardList returning null.
            if (cardList != null && cardList.Count > 0)
            {
                carFreeTimeInfos = new List<CarFreeTimeInfo>();
                CarFreeTimeInfo freeTimeInfo;
                foreach (CardModel card in cardList)
                {
                    freeTimeInfo = new CarFreeTimeInfo();

                    freeTimeInfo.CarLicense = card.CardID;
                    freeTimeInfo.Mobile = card.UserInfo == null ? string.Empty : card.UserInfo.Mobile;
                    freeTimeInfo.MemberId = "";
                    // Card type 29 maps to ParkingType 4 and every other type to 1.
                    freeTimeInfo.ParkingType = card.ParkCardTypeID == 29 ? 4 : 1;
                    // Statuses 1, 4, 6 and 9 set both BeginTime and ExpireTime to -1; any other
                    // status converts StartDate and ExpiryDate through DateUtil.GetTimestamp. For
                    // example, a card with Status 4 gets -1 for both.
                    freeTimeInfo.BeginTime = card.Status == 1 || card.Status == 4 || card.Status == 6 || card.Status == 9 ? -1 : DateUtil.GetTimestamp(card.StartDate);
                    freeTimeInfo.ExpireTime = card.Status == 1 || card.Status == 4 || card.Status == 6 || card.Status == 9 ? -1 : DateUtil.GetTimestamp(card.ExpiryDate);
                    freeTimeInfo.MerchantId = Config.MerchantID;
                    freeTimeInfo.PlazaId = Config.ParkID;
                    freeTimeInfo.ParkingSpaceFloor = "";
                    // Mobile and parking space both come from UserInfo and fall back to an empty
                    // string when the card has no user.
                    freeTimeInfo.ParkingSpaceNumber = card.UserInfo == null ? string.Empty : card.UserInfo.CarDot;

                    carFreeTimeInfos.Add(freeTimeInfo);
                }
            }
            else
            {
                Logger.GetRoot().Warn(string.Format("[{0},{1}={2}]未找到对应的卡信息", uploadModel.TableName, uploadModel.PK, uploadModel.PKV));
            }

            return carFreeTimeInfos;
        }

        /// <summary>
        /// 监控数据转换飞凡车辆放行信息集合（卡表，车主表）
        /// </summary>
        /// <returns></returns>
        public static List<CarFreeTimeInfo> ToCarFreeTimeInfos(List<UploadModel> uploadList)
        {
            // Results are concatenated in input order; items that yield null add nothing, and a
            // null uploadList throws in the loop.
            List<CarFreeTimeInfo> carFreeTimeInfos = new List<CarFreeTimeInfo>();
            List<CarFreeTimeInfo> tempInfos;
            foreach (UploadModel model in uploadList)
            {
                tempInfos = ToCarFreeTimeInfos(model);
                if (tempInfos != null)
                {
                    carFreeTimeInfos.AddRange(tempInfos);
                }
            }
            return carFreeTimeInfos;
        }

        /// <summary>
        /// 监控数据转换飞凡设备信息
        /// </summary>
        /// <returns></returns>
        public static List<DeviceInfo> ToDeviceInfos(List<UploadModel> uploadList)
        {
            List<DeviceInfo> deviceInfos = new List<DeviceInfo>();

            // The local address is read once per batch and passed down, where controller IPs are
            // built from its prefix.
            string localIpAddress = HttpHelper.GetLocalHostAddress();

            DeviceInfo deviceInfo;
            foreach (UploadModel model in uploadList)
            {
                deviceInfo = ToDeviceInfo(model, localIpAddress);
                if (deviceInfo != null)
                {
                    deviceInfos.Add(deviceInfo);
                }
            }

            return deviceInfos;
        }
        private static DeviceInfo ToDeviceInfo(UploadModel uploadData, string localIpAddress)
        {
            DeviceInfo deviceInfo = null;
            // TableName selects which service is queried; any other table name returns null, and
            // so does a row that is missing its address or IP or its workstation name.
            switch (uploadData.TableName)
            {
                #region Park_Controller
                case "Park_Controller":
                    ControllerService controllerService = ObjectFactory.GetService<ControllerService>();
                    ControllerModel controller = controllerService.GetControllerByNo(uploadData.PKV);
                    if (controller != null && !string.IsNullOrEmpty(controller.Address) &&
                        !string.IsNullOrEmpty(controller.WorkStationName))
                    {
                        deviceInfo = new DeviceInfo();
                        // MachineId is the numeric MonDeviceType value, an underscore and the
                        // device's own number; the three cases use Gate, Broadcast and Acquisition
                        // as prefixes.
                        deviceInfo.MachineId = ((int)MonDeviceType.Gate).ToString("D") + '_' + controller.ControllerNo;
                        deviceInfo.MachineName = controller.FullName;
                        deviceInfo.MachineIp = localIpAddress.Substring(0, localIpAddress.LastIndexOf(".") + 1) + controller.Address;
                        deviceInfo.PassagewayId = controller.WorkStationID;
                        deviceInfo.PassagewayName = controller.WorkStationName;
                    }
                    break;
                #endregion

                #region Pub_PCSet
                case "Pub_PCSet":
                    PCSetService pcSetService = ObjectFactory.GetService<PCSetService>();
                    PCSetModel pcSet = pcSetService.GetPCSet(uploadData.PKV);
                    if (pcSet != null && !string.IsNullOrEmpty(pcSet.IPAddress) &&
                        !string.IsNullOrEmpty(pcSet.WorkStationName))
                    {
                        deviceInfo = new DeviceInfo();
                        deviceInfo.MachineId = ((int)MonDeviceType.Broadcast).ToString("D") + '_' + pcSet.PCNo;
                        deviceInfo.MachineName = pcSet.HostName;
                        deviceInfo.MachineIp = pcSet.IPAddress;
                        deviceInfo.PassagewayId = pcSet.WorkStationID;
                        deviceInfo.PassagewayName = pcSet.WorkStationName;
                    }
                    break;
                #endregion

                #region Park_VideoSet
                case "Park_VideoSet":
                    VideoSetService videoSetService = ObjectFactory.GetService<VideoSetService>();
                    // Only this case parses PKV as an int, so a non-numeric key throws
                    // FormatException here.
                    VideoSetModel videoSet = videoSetService.GetVideoSet(int.Parse(uploadData.PKV));
                    if (videoSet != null && !string.IsNullOrEmpty(videoSet.NetCamIp) &&
                        !string.IsNullOrEmpty(videoSet.WorkStationName))
                    {
                        deviceInfo = new DeviceInfo();
                        deviceInfo.MachineId = ((int)MonDeviceType.Acquisition).ToString("D") + '_' + videoSet.AutoID;
                        // The name joins the workstation name and the video number with an
                        // underscore.
                        deviceInfo.MachineName = videoSet.WorkStationName + '_' + videoSet.VideoNo;
                        deviceInfo.MachineIp = videoSet.NetCamIp;
                        deviceInfo.PassagewayId = videoSet.WorkStationID;
                        deviceInfo.PassagewayName = videoSet.WorkStationName;
                    }
                    break;
                #endregion
            }
            return deviceInfo;
        }

        /// <summary>
        /// 监控数据转换飞凡设备状态信息
        /// </summary>
        /// <returns></returns>
        public static DeviceStatusInfo ToDeviceStatusInfo(MonDeviceStatusModel monDeviceStatus)
        {
            DeviceStatusInfo deviceStatus = new DeviceStatusInfo();
            deviceStatus.MachineId = monDeviceStatus.DevNo;

            // A DevType outside the three handled values leaves Status at its default value.
            switch ((MonDeviceType)monDeviceStatus.DevType)
            {
                #region 道闸
                // Gates map ID 3 to status 2 and any other ID to 1, while broadcast and
                // acquisition map ID 0 to 2; Desc below is copied from Name for every type.
                case MonDeviceType.Gate:
                    //道闸：1-设备正常   3-设备异常
                    deviceStatus.Status = monDeviceStatus.ID == 3 ? 2 : 1;

                    break;
                #endregion

                #region 广播主机
                case MonDeviceType.Broadcast:
                    //广播：1-设备正常   0-设备异常
                    deviceStatus.Status = monDeviceStatus.ID == 0 ? 2 : 1;
                    
                    break;
                #endregion

                #region 采集系统
                case MonDeviceType.Acquisition:
                    //采集系统：1-设备正常   0-设备异常
                    deviceStatus.Status = monDeviceStatus.ID == 0 ? 2 : 1;
                    break;
                #endregion
            }

            deviceStatus.Desc = monDeviceStatus.Name;

            return deviceStatus;
        }


        public static ChargeRule ToChargeRule(TariffModel model)
        {
            ChargeRule chargeRule = new ChargeRule();
            // Config.MerchantID must be numeric or int.Parse throws.
            chargeRule.MerchantId = int.Parse(Config.MerchantID);
            chargeRule.RuleName = model.AreaNo;
            chargeRule.RuleType = 2;
            // Car type IDs 1, 2 and 11 are sent as they are; any other ID falls back to
            // model.CarType.
            chargeRule.CarSize = model.CarTypeAutoId == 1 || model.CarTypeAutoId == 2 || model.CarTypeAutoId == 11 ? model.CarTypeAutoId : model.CarType;
            chargeRule.ParkingType = 0;

            CRuleZone rule = new CRuleZone();
            chargeRule.RuleInfo = rule;

            chargeRule.RuleDesc = model.Remark;
            chargeRule.ValidStatus = 1;

            SysInfoSetService service = ObjectFactory.GetService<SysInfoSetService>();
            // The divisor defaults to 10 and becomes 1 only when the Parking/TariffCur setting is
            // "1". Stored amounts are divided by it and rounded through an "F2" string; for
            // example, MaxCharge 250 with the default becomes 25.00 and then 25.
            double tariffCur = 10;
            string strItem = service.GetItemValue("Parking", "TariffCur");
            if (strItem == "1")
            {
                tariffCur = 1;
            }

            // Both settings are parsed without a fallback, so a missing or non-numeric value
            // throws out of the converter.
            rule.FreeMinutes = int.Parse(service.GetItemValue("Parking", "FreeMinutes"));
            rule.DfPaper = float.Parse(service.GetItemValue("Parking", "CouponDiscountPerHour"));
            rule.ChargeFree = false;
            rule.DayMax = float.Parse((model.MaxCharge / tariffCur).ToString("F2"));
            rule.TotalFeeMax = 0;
            rule.FillUp = true;
            rule.EnoughedFee = false;
            rule.MergeSection = false;
            rule.KickSeconds = true;

            List<ZoneFee> zoneFees = new List<ZoneFee>();
            rule.ZoneFees = zoneFees;

            ZoneFee zoneFee;
            if (model.Details != null && model.Details.Count > 0)
            {
                foreach (TariffDetailModel detail in model.Details)
                {
                    zoneFee = new ZoneFee();
                    // Only the time of day is kept, in 24-hour HH:mm:ss form.
                    zoneFee.ZoneStart = detail.StTime.ToString("HH:mm:ss");
                    zoneFee.ZoneEnd = detail.EndTime.ToString("HH:mm:ss");
                    zoneFee.UnitMinutes = detail.SectTime;
                    zoneFee.UnitFee = float.Parse((detail.SectCharge / tariffCur).ToString("F2"));
                    zoneFee.ZoneMax = float.Parse((detail.MaxCharge / tariffCur).ToString("F2"));
                    // A single detail running from 00:00:00 to 00:00:00 has its end rewritten to
                    // 23:59:59, so the one zone spans the whole day; with two or more details, no
                    // end is rewritten.
                    if (model.Details.Count == 1 &&zoneFee.ZoneStart=="00:00:00" && zoneFee.ZoneEnd == "00:00:00")
                    {
                        zoneFee.ZoneEnd = "23:59:59";
                    }
                    zoneFees.Add(zoneFee);
                }
            }
            return chargeRule;
        }

        public static List<ChargeRule> ToChargeRules(List<TariffModel> list)
        {
            // Returns null rather than an empty list, unlike the upload-based converters above.
            if (list == null || list.Count == 0)
            {
                return null;
            }

            List<ChargeRule> chargeRules = new List<ChargeRule>();
            foreach (TariffModel model in list)
            {
                chargeRules.Add(ToChargeRule(model));
            }
            return chargeRules;
        }

        public static List<ParkingData> ToParkingData(List<CarInModel> list)
        {
            if (list == null || list.Count == 0)
            {
                return null;
            }

            List<ParkingData> parkingDatas = new List<ParkingData>();
            ParkingData parkingData;
            foreach (CarInModel model in list)
            {
                parkingData = new ParkingData();
                parkingData.CarLicense = model.LicensePlate;
                // Only the plate and the entry time are filled, with InDate converted through
                // DateUtil.GetTimestamp.
                parkingData.InTime = DateUtil.GetTimestamp(model.InDate);
                parkingDatas.Add(parkingData);
            }
            return parkingDatas;
        }
    }
}
