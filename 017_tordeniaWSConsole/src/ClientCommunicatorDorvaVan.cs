/*
 * Pushes this parking system's data to an external platform through DorvaVanService, on background
 * threads that each poll Status and end once it becomes Stop. StartProcess starts only LoginProc,
 * which logs in again before each token runs out and, after its first successful login, calls
 * StartUploadProc once. StartUploadProc registers the park if no platform id is stored yet, then
 * starts threads that resend the park description, send space states when EnableSpace is set, and
 * send vehicle entry and exit records. The platform id returned at registration is kept in the
 * "Parking"/"DorvaVanParkId" setting, and every later request reads it from there. Sent spaces and
 * records are marked in the local services after each successful upload.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.DorvaVan;
using tordenia.os.Custom.Landedor;
using tordenia.os.Park.Area;
using tordenia.os.Park.Berth;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Tariff;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Linq;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Adds the platform upload threads to the processing of ClientCommunicatorDefault, which
    /// supplies Status, ServerIP and StartProcess.
    /// </summary>
    public class ClientCommunicatorDorvaVan : ClientCommunicatorDefault
    {
        /// <summary>
        /// Replaced by the accessToken of each successful login, so after a renewal it holds the
        /// newest token.
        /// </summary>
        private String token { get; set; } = null;
        /// <summary>
        /// Replaced together with token from the same login response.
        /// </summary>
        private String encryptedToken { get; set; } = null;
        /// <summary>
        /// Each thread this class starts is added here; the shown code only adds to it.
        /// </summary>
        List<Thread> threadList = new List<Thread>();
        /// <summary>
        /// Passes ip and port on to the base communicator unchanged.
        /// </summary>
        public ClientCommunicatorDorvaVan(string ip, int port) : base(ip, port)
        {//构造函数
        }

        /// <summary>
        /// Starts only the login thread before the base processing; the upload threads wait until a
        /// login has succeeded.
        /// </summary>
        protected override void StartProcess()
        {
            Thread thread = null;
            DorvaVanParkInfoReq tempParkInfoReq = DorvaVanConfig.ParkInfoReq;
            thread = new Thread(LoginProc);
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);
            base.StartProcess();
        }

        /// <summary>
        /// Called once, from LoginProc, after the first successful login, so that no upload runs
        /// without a token.
        /// </summary>
        private void StartUploadProc()
        {
            Thread thread;
            SysInfoSetService sysInfoSetService = ObjectFactory.GetService<SysInfoSetService>();
            string parkId = sysInfoSetService.GetItemValue("Parking", "DorvaVanParkId");

            // "0" and an empty value both mean no park id has been stored. Registration runs
            // synchronously here, so it finishes before ModifyParkInfo starts.
            if (parkId == "0" || string.IsNullOrEmpty(parkId))
            {
                UpLoadParkInfo();
            }

            // Started whether or not the registration above succeeded, because ModifyParkInfo
            // checks the stored id again on each pass.
            thread = new Thread(ModifyParkInfo);
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);

            // The space-status thread runs only when the configuration enables it, while the park
            // and record threads always start.
            if (DorvaVanConfig.EnableSpace)
            {
                thread = new Thread(UpLoadSpaceInfo);
                thread.Start();
                thread.IsBackground = true;
                threadList.Add(thread);
            }

            // The record thread starts last; all three threads share the stored park id but not
            // any field of this class.
            thread = new Thread(UpLoadRecord);
            thread.Start();
            thread.IsBackground = true;
            threadList.Add(thread);

        }
        #region 厂商方法

        /// <summary>
        /// Runs for the life of the communicator, logging in and then waiting for a time worked out
        /// from the token lifetime, until Status becomes Stop.
        /// </summary>
        void LoginProc()
        {//访问登录服务
            string strInfo = "登录";
            DorvaVanService dorvaVanService = ObjectFactory.GetService<DorvaVanService>();
            Logger.GetRoot().Info(string.Format("登录授权......", ServerIP));

            // Counts the milliseconds already waited in the current pause; it is reset to 0 before
            // each pause.
            int miniteInterval = 0; //保存经过的毫秒数
            // Only a first value; each pass sets it again before the login. It is in
            // milliseconds, so an expireInSeconds above about 2,147,483 would overflow the int.
            int sec = 3300 * 1000; //token 过期时间 55min 
            // Becomes true after the first successful login, so StartUploadProc runs at most once
            // for the life of this thread.
            bool isFirst = false;//判断是否是第一次启动

            while (this.Status != CommunicatorStatus.Stop)
            {
                try
                {
                    DorvaVanLoginReq dorvaVanLoginReq = new DorvaVanLoginReq();
                    dorvaVanLoginReq.UserNameOrEmailAddress = DorvaVanConfig.UserName;
                    dorvaVanLoginReq.Password = DorvaVanConfig.Password;
                    // Set before the call so that a throwing or unsuccessful login keeps this
                    // short value and not the lifetime of the previous token.
                    sec = 180 * 1000;
                    //调用厂商的登录接口服务
                    BaseResponse stgeBackend = dorvaVanService.Login(dorvaVanLoginReq);
                    // Only a successful response replaces the token fields; an unsuccessful one
                    // leaves the old token in place.
                    if (stgeBackend.success)
                    {
                        WriteInfo(strInfo + "成功！");
                        token = stgeBackend.result.accessToken;
                        encryptedToken = stgeBackend.result.encryptedAccessToken;
                        sec = stgeBackend.result.expireInSeconds * 1000;
                        //第一次登录成功后开启上传线程
                        if (!isFirst)
                        {
                            StartUploadProc();
                            isFirst = true;
                        }
                    }
                }
                catch (Exception ex) //回收
                {
                    WriteError(strInfo + "发生异常,", ex);
                }
                // Renew three minutes before the token expires: expireInSeconds 3600 gives
                // 3,600,000 - 180,000 = 3,420,000 ms (57 min) until the next login. A lifetime of
                // 180 s or less is used as is. If a login fails, the next try comes after 180 s.
                if (sec > 180 * 1000) sec -= 180 * 1000;//每次缩短登录时间 3分钟
                miniteInterval = 0;

                // Waits in 300 ms steps so that Stop ends the pause within about 300 ms; a pause
                // of 3,420,000 ms takes 11,400 steps.
                while (this.Status != CommunicatorStatus.Stop && miniteInterval < sec)
                {
                    miniteInterval += 300;
                    Thread.Sleep(300);
                }
            }
        }

        /// <summary>
        /// 上传数据提供者停车场信息
        /// </summary>
        void UpLoadParkInfo()
        {
            // Registers the park as new with an empty Id. On success the platform's result is
            // stored as the park id that every later request sends.
            string strInfo = "上传新增数据提供者停车场信息";

            DorvaVanService dorvaVanService = ObjectFactory.GetService<DorvaVanService>();
            int miniteInterval = DorvaVanConfig.ParkinfoInterval * 1000;

            try
            {
                // The fields below are filled in on the object that DorvaVanConfig.ParkInfoReq
                // returns.
                DorvaVanParkInfoReq dorvaVanParkInfoReq = DorvaVanConfig.ParkInfoReq;
                //获取控制器服务
                ControllerService controllerService = ObjectFactory.GetService<ControllerService>();
                //获取停止费率服务
                TariffService tariffService = ObjectFactory.GetService<TariffService>();
                //缓存停车场数据
                List<TariffModel> tariffModelList = tariffService.GetTariffMasterList();
                //缓存区域服务
                AreaService areaService = ObjectFactory.GetService<AreaService>();
                //获取实时车位信息
                tordenia.os.Park.Area.AreaParamsModel areaParamsModel = areaService.GetRealtimeSpaces();
                //使用系统配置获取服务
                SysInfoSetService sysInfoSetService = ObjectFactory.GetService<SysInfoSetService>();

                //输入输出口数量 停车位数量 空停车位数量
                dorvaVanParkInfoReq.Noen = controllerService.GetInOutNumber(1);
                dorvaVanParkInfoReq.Noex = controllerService.GetInOutNumber(2);
                dorvaVanParkInfoReq.Space = areaParamsModel.Total;
                // Nosps is always sent as 0.
                dorvaVanParkInfoReq.Nosps = 0;
                dorvaVanParkInfoReq.Noaps = areaParamsModel.Available;
                //防火优化-停车场设计消防车位数量 厂商需求为int，无数据则为0
                MecParkingReq tempReq = tordenia.os.Custom.DorvaVan.DorvaVanConfig.MecPciReq;
                tempReq.Space = areaParamsModel.Total;
                dorvaVanParkInfoReq.MecPi = new List<MecParkingReq>() { tempReq };

                DataTable dt_Portal = controllerService.GetPortalInfo();
                // With no portal table or no rows the method logs and returns without registering.
                // Since no id is stored, ModifyParkInfo tries again on its next pass.
                if (dt_Portal != null && dt_Portal.Rows.Count >= 1)
                {
                    List<PortalInfoTemp> lstPortalInfoTemp = ModelConvertHelper<PortalInfoTemp>.ConvertToModel(dt_Portal).ToList();
                    List<PortalInfoReq> lstInfoReqs = new List<PortalInfoReq>();
                    // Each portal row gives one entry: Address as text, a default street text when
                    // the road name is empty, and coordinates in the order latitude, longitude.
                    foreach (PortalInfoTemp tempInfo in lstPortalInfoTemp)
                    {
                        PortalInfoReq tempInfoReq = new PortalInfoReq();
                        tempInfoReq.Addr = tempInfo.Address.ToString();
                        tempInfoReq.Street = string.IsNullOrEmpty(tempInfo.CtrlRoadName) ? "默认地址" : tempInfo.CtrlRoadName;
                        tempInfoReq.Type = tempInfo.Type;
                        tempInfoReq.Coordinates = new List<double>() { Convert.ToDouble(tempInfo.ctrlLat), Convert.ToDouble(tempInfo.ctrlLng) };
                        lstInfoReqs.Add(tempInfoReq);
                    }

                    dorvaVanParkInfoReq.Portals = lstInfoReqs;
                }
                else
                {
                    WriteInfo(strInfo + "获取出入口失败!");
                    return;
                }

                //开启收费时段步骤
                //停止费率服务
                List<ChargingPeriodsReq> lstTariff = new List<ChargingPeriodsReq>();

                // Gives one charging period for each tariff master, always from minute 0 to minute
                // 1440, that is the whole day.
                foreach (TariffModel tempTariffModel in tariffModelList)
                {
                    ChargingPeriodsReq tempTariff = new ChargingPeriodsReq();
                    tempTariff.Start = 0;
                    tempTariff.End = 1440;
                    tempTariff.Rules = new List<ChargeRulesReq>();
                    DataTable detailData = tariffService.GetTariffDetail(tempTariffModel.TariffID, tempTariffModel.ChargeMode);
                    // The rules are filled in only when the detail table has more than one row;
                    // with one row or none, the period is sent with an empty rule list.
                    if (detailData != null && detailData.Rows.Count > 1)
                    {
                        List<ChargeRulesReq> lstChargeRule = ModelConvertHelper<ChargeRulesReq>.ConvertToModel(detailData).ToList();
                        tempTariff.Rules = lstChargeRule;
                        // Prices are scaled after the rows have been mapped, so the values sent
                        // differ from the stored ones unless the currency is 1.
                        ScalePrices(tempTariff.Rules, sysInfoSetService);
                    }
                    lstTariff.Add(tempTariff);
                }
                dorvaVanParkInfoReq.ChargingPeriods = lstTariff;
                //传值初始化
                dorvaVanParkInfoReq.Id = "";
                DorvaVanResult stgeBackend = dorvaVanService.UpLoadParkInfo(dorvaVanParkInfoReq);
                if (stgeBackend.success)
                {
                    WriteInfo(strInfo + "成功!");
                    // If this fails, nothing is saved, so the next pass of ModifyParkInfo
                    // tries to register again.
                    sysInfoSetService.UpdateItemValue("Parking", "DorvaVanParkId", stgeBackend.result);
                }
                else
                {
                    // Waits 2 s before logging the failure; the park id stays unset, so a later
                    // pass registers again.
                    System.Threading.Thread.Sleep(2000);
                    WriteInfo(strInfo + "失败!");
                }
            }
            catch (Exception ex) //回收
            {
                // The exception is logged and nothing is stored, so the next ModifyParkInfo pass
                // tries again after the 2 s wait.
                WriteError(strInfo + "发生异常,", ex);
                System.Threading.Thread.Sleep(2000);
            }
        }
        /// <summary>
        /// Scales the charge rule prices by the currency setting, for both the first registration
        /// and the later updates.
        /// </summary>
        void ScalePrices(List<ChargeRulesReq> rules, SysInfoSetService sysInfoSetService)
        {
            //金额截取
            foreach (ChargeRulesReq tempChargeRule in rules)
            {
                ///1人民币 2美元 3日圆 4欧元 5台币 6港币 7韩圆 8英磅
                if (sysInfoSetService.GetItemValue("Parking", "TariffCur") == "1")//RMB 元
                {
                }
                else if (sysInfoSetService.GetItemValue("Parking", "TariffCur") == "2")// 美元
                {
                    // Currency 2 divides each price by 10, so 50 becomes 5. The currency setting
                    // is read again for each rule, and currency 1 leaves prices unchanged.
                    tempChargeRule.Price = tempChargeRule.Price / 10;
                }
                else//按角计算
                {
                    // Any currency other than 1 and 2, including a missing setting, divides by
                    // 100, so 1200 becomes 12.
                    tempChargeRule.Price = tempChargeRule.Price / 100;
                }
            }
        }
        /// <summary>
        /// Sends the full park description again on every interval, using the stored platform id.
        /// As at the first registration, charge rule prices are scaled by the currency setting.
        /// </summary>
        void ModifyParkInfo()
        {
            // Runs until Stop and sends the whole description again on each pass, so the counts on
            // the platform trail the real ones by at most about one interval.
            string strInfo = "修改数据提供者停车场信息";
            DorvaVanService dorvaVanService = ObjectFactory.GetService<DorvaVanService>();
            // ParkinfoInterval is in seconds: 60 gives 60,000 ms between passes.
            int miniteInterval = DorvaVanConfig.ParkinfoInterval * 1000;

            // Each pass has its own try block, so an exception or a missing portal table only
            // skips that pass.
            while (this.Status != CommunicatorStatus.Stop)
            {
                try
                {
                    // The id is checked again on every pass, so a registration that failed at
                    // start-up is tried again here before the update is built.
                    string storedParkId = ObjectFactory.GetService<SysInfoSetService>().GetItemValue("Parking", "DorvaVanParkId");
                    if (storedParkId == "0" || string.IsNullOrEmpty(storedParkId))
                    {
                        UpLoadParkInfo();
                    }
                    DorvaVanParkInfoReq dorvaVanParkInfoReq = DorvaVanConfig.ParkInfoReq;
                    //获取控制器服务
                    ControllerService controllerService = ObjectFactory.GetService<ControllerService>();
                    //获取停止费率服务
                    TariffService tariffService = ObjectFactory.GetService<TariffService>();
                    //缓存停车场数据
                    List<TariffModel> tariffModelList = tariffService.GetTariffMasterList();
                    //缓存区域服务
                    AreaService areaService = ObjectFactory.GetService<AreaService>();
                    //获取实时车位信息
                    tordenia.os.Park.Area.AreaParamsModel areaParamsModel = areaService.GetRealtimeSpaces();
                    //使用系统配置获取服务
                    SysInfoSetService sysInfoSetService = ObjectFactory.GetService<SysInfoSetService>();

                    //输入输出口数量 停车位数量 空停车位数量
                    dorvaVanParkInfoReq.Noen = controllerService.GetInOutNumber(1);
                    dorvaVanParkInfoReq.Noex = controllerService.GetInOutNumber(2);
                    dorvaVanParkInfoReq.Space = areaParamsModel.Total;
                    dorvaVanParkInfoReq.Nosps = 0;
                    dorvaVanParkInfoReq.Noaps = areaParamsModel.Available;
                    //防火优化-停车场设计消防车位数量 厂商需求为int，无数据则为0
                    MecParkingReq tempReq = tordenia.os.Custom.DorvaVan.DorvaVanConfig.MecPciReq;
                    tempReq.Space = areaParamsModel.Total;
                    dorvaVanParkInfoReq.MecPi = new List<MecParkingReq>() { tempReq };

                    DataTable dt_Portal = controllerService.GetPortalInfo();
                    // The portal list is built the same way as at registration. A parse failure in
                    // the coordinates throws into the catch below.
                    if (dt_Portal != null && dt_Portal.Rows.Count >= 1)
                    {
                        List<PortalInfoTemp> lstPortalInfoTemp = ModelConvertHelper<PortalInfoTemp>.ConvertToModel(dt_Portal).ToList();
                        List<PortalInfoReq> lstInfoReqs = new List<PortalInfoReq>();
                        foreach (PortalInfoTemp tempInfo in lstPortalInfoTemp)
                        {
                            PortalInfoReq tempInfoReq = new PortalInfoReq();
                            tempInfoReq.Addr = tempInfo.Address.ToString();
                            tempInfoReq.Street = string.IsNullOrEmpty(tempInfo.CtrlRoadName) ? "默认地址" : tempInfo.CtrlRoadName;
                            tempInfoReq.Type = tempInfo.Type;
                            tempInfoReq.Coordinates = new List<double>() { Convert.ToDouble(tempInfo.ctrlLat), Convert.ToDouble(tempInfo.ctrlLng) };
                            lstInfoReqs.Add(tempInfoReq);
                        }

                        dorvaVanParkInfoReq.Portals = lstInfoReqs;
                    }
                    else
                    {
                        WriteInfo(strInfo + "获取出入口失败!");
                        // Inside try, continue still runs the finally block, so a missing portal
                        // table waits one full interval before the next pass.
                        continue;
                    }


                    //开启收费时段步骤
                    //停止费率服务
                    List<ChargingPeriodsReq> lstTariff = new List<ChargingPeriodsReq>();

                    // Charging periods are built the same way as at registration, including the
                    // more-than-one-row rule for filling them.
                    foreach (TariffModel tempTariffModel in tariffModelList)
                    {
                        ChargingPeriodsReq tempTariff = new ChargingPeriodsReq();
                        tempTariff.Start = 0;
                        tempTariff.End = 1440;
                        tempTariff.Rules = new List<ChargeRulesReq>();
                        DataTable detailData = tariffService.GetTariffDetail(tempTariffModel.TariffID, tempTariffModel.ChargeMode);
                        if (detailData != null && detailData.Rows.Count > 1)
                        {
                            List<ChargeRulesReq> lstChargeRule = ModelConvertHelper<ChargeRulesReq>.ConvertToModel(detailData).ToList();
                            tempTariff.Rules = lstChargeRule;
                            ScalePrices(tempTariff.Rules, sysInfoSetService);
                        }
                        lstTariff.Add(tempTariff);
                    }
                    dorvaVanParkInfoReq.ChargingPeriods = lstTariff;
                    // The id is read again here, so an id stored by the registration attempt on
                    // this same pass is the one sent.
                    dorvaVanParkInfoReq.Id = sysInfoSetService.GetItemValue("Parking", "DorvaVanParkId");
                    DorvaVanResult stgeBackend = dorvaVanService.ModifyParkInfo(dorvaVanParkInfoReq);
                    if (stgeBackend.success)
                    {
                        WriteInfo(strInfo + "成功!");
                    }
                    else
                    {
                        // A failed update is only logged after 2 s; the next try comes after the
                        // interval wait in finally.
                        System.Threading.Thread.Sleep(2000);
                        WriteInfo(strInfo + "失败!");
                    }
                }
                catch (Exception ex)
                {
                    WriteError(strInfo + "发生异常,", ex);
                    System.Threading.Thread.Sleep(2000);
                }
                finally
                {
                    // Runs after every pass, whether it succeeded, failed, hit continue or threw,
                    // waiting in 200 ms steps so that Stop ends the wait quickly. A throwing pass
                    // waits 2 s more first.
                    int sleepTime = 0;
                    while (this.Status != CommunicatorStatus.Stop && sleepTime < miniteInterval)
                    {
                        System.Threading.Thread.Sleep(200);
                        sleepTime += 200;
                    }
                }
            }
        }

        /// <summary>
        /// Sends each parking space status, then waits SpaceInterval seconds. An exception ends
        /// only that pass.
        /// </summary>
        void UpLoadSpaceInfo()//上传停车位
        {
            string strInfo = "上传新增数据端口停车场停车位状态记录";
            DorvaVanService dorvaVanService = ObjectFactory.GetService<DorvaVanService>();
            // SpaceInterval is in seconds and is turned into milliseconds for the waits below.
            int miniteInterval = DorvaVanConfig.SpaceInterval * 1000;

            SysInfoSetService sysInfoSetService = ObjectFactory.GetService<SysInfoSetService>();
            BerthService berthService = ObjectFactory.GetService<BerthService>();
            while (this.Status != CommunicatorStatus.Stop)
            {
                try
                {
                    // With no spaces returned the thread only waits one interval and tries again.
                    List<ParkLotModel> lstPli = berthService.GetPLSParkLotInfoList();
                    if (lstPli.Count < 1)
                    {
                        int sleepTime = 0;
                        while (this.Status != CommunicatorStatus.Stop && sleepTime < miniteInterval)
                        {
                            System.Threading.Thread.Sleep(200);
                            sleepTime += 200;
                        }
                        continue;
                    }
                    // Each space is sent as its own request, so one pass makes as many calls as
                    // the list has entries.
                    foreach (ParkLotModel tempPLM in lstPli)
                    {
                        // Both DataProviderId and Id carry the stored platform park id. The status
                        // and reservation fields are fixed values, and only the space name and the
                        // two flags come from the space.
                        DorvaVanSpaceReq dorvaVanSpaceReq = new DorvaVanSpaceReq()
                        {
                            DataProviderId = sysInfoSetService.GetItemValue("Parking", "DorvaVanParkId"),
                            ParkId = tordenia.os.Custom.DorvaVan.DorvaVanConfig.ParkId,
                            SpaceId = tempPLM.ParkLotName,
                            Topr = "单位",
                            Cable = Convert.ToBoolean(tempPLM.IsCharged),
                            Rable = Convert.ToBoolean(tempPLM.IsBookShared),
                            Ostat = 0,
                            Cstat = 0,//预约转态
                            Cpn = "无编号",//预约编号
                            Rstat = 0,//预约已充电桩ID
                            Lpn = "无",//预约已充电车牌号
                            Id=sysInfoSetService.GetItemValue("Parking", "DorvaVanParkId")
                        };
                        // A failed space is not marked and adds a 2 s pause, so 5 failures in one
                        // pass add 10 s before the interval wait.
                        DorvaVanResult stgeBackend = dorvaVanService.UpLoadSpaceInfo(dorvaVanSpaceReq);
                        if (stgeBackend.success)
                        {
                            WriteInfo(strInfo + " 成功！");
                            // Only a space that was sent successfully has its status updated,
                            // through its AutoID.
                            berthService.UpdateParkLotStatus(tempPLM.AutoID, true);
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(2000);
                            WriteInfo(strInfo + " 失败！");
                        }
                    }
                    // The interval wait runs only after the whole list has been sent; on an
                    // exception it is skipped.
                    int sleepTime1 = 0;
                    while (this.Status != CommunicatorStatus.Stop && sleepTime1 < miniteInterval)
                    {
                        System.Threading.Thread.Sleep(200);
                        sleepTime1 += 200;
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops the rest of this pass. The thread then waits only 2 s,
                    // not the full interval, before it queries again.
                    WriteError(strInfo + "发生异常,", ex);
                    System.Threading.Thread.Sleep(2000);
                }
            }
        }

        /// <summary>
        /// Sends vehicle entry and exit records in batches of up to 10 each, then waits
        /// RecordInterval seconds. An exception ends only that pass.
        /// </summary>
        void UpLoadRecord()
        {
            string strInfo = "上传停车场车辆出入记录";
            DorvaVanService dorvaVanService = ObjectFactory.GetService<DorvaVanService>();
            // RecordInterval is in seconds; the wait between batches is that many seconds times
            // 1000 in milliseconds.
            int miniteInterval = DorvaVanConfig.RecordInterval * 1000;

            AreaService areaService = ObjectFactory.GetService<AreaService>();
            CarService carService = ObjectFactory.GetService<CarService>();
            SysInfoSetService sysInfoSetService = ObjectFactory.GetService<SysInfoSetService>();
            BerthService berthService = ObjectFactory.GetService<BerthService>();
            while (this.Status != CommunicatorStatus.Stop)
            {
                try
                {
                    tordenia.os.Park.Area.AreaParamsModel areaParamsModel;

                    //缓存查询入口出口车辆信息，查询条数可以修改---》优化为10条减少数据压力
                    List<CarInDetailModel> lstInCarModel = carService.GetUploadCarInDetailListBySendFlag(10);
                    List<CarOutDetailModel> lstOutCarModel = carService.GetParkOutDetailList(10);

                    // A wait with no upload happens only when both lists are empty or null;
                    // otherwise entries are sent first and exits after them.
                    if ((lstInCarModel == null || lstInCarModel.Count < 1) && (lstOutCarModel == null || lstOutCarModel.Count < 1))
                    {
                        int sleepTime = 0;
                        while (this.Status != CommunicatorStatus.Stop && sleepTime < miniteInterval)
                        {
                            System.Threading.Thread.Sleep(200);
                            sleepTime += 200;
                        }
                        continue;
                    }

                    if (lstInCarModel != null && lstInCarModel.Count > 0)
                    {
                        foreach (CarInDetailModel tempModel in lstInCarModel)
                        {
                            //停车场已有区域进出车辆信息
                            areaParamsModel = areaService.GetRealtimeSpaces();
                            //Duration
                            TimeSpan timeShareSel = DateTime.Now - tempModel.InDate;
                            string InSeqNo = tempModel.InSeqNo.ToString();//这里使用线上序列号
                            DorvavanRecordReq dorvaVanSpaceReq = new DorvavanRecordReq()
                            {
                                DataProviderId = sysInfoSetService.GetItemValue("Parking", "DorvaVanParkId"),
                                ParkId = tordenia.os.Custom.DorvaVan.DorvaVanConfig.ParkId,
                                Norps = areaParamsModel.Total - areaParamsModel.Used,
                                Noops = areaParamsModel.Used,
                                Nopsrafc = 0,
                                Noopsafc = 0,
                                Nopsrfr = 0,
                                Noopsfr = 0,
                                EntryTime = tempModel.InDate.ToString("yyyy-MM-ddTHH:mm:ss"),
                                Lpn = tempModel.InLicensePlate,
                                EntryWay = tempModel.IsHandIn ? "手动开闸" : "正常开闸",
                                SpaceId = "",//******暂时没有将车辆和车位绑定
                                ExitTime = "",
                                Duration = (int)timeShareSel.TotalMinutes,
                                PayMethod = "",
                                ChargesType = "",
                                TotalCost = 0,
                                Id= sysInfoSetService.GetItemValue("Parking", "DorvaVanParkId")
                            };
                            DorvaVanResult stgeBackend = dorvaVanService.UpLoadRecord(dorvaVanSpaceReq);
                            if (stgeBackend.success)
                            {
                                WriteInfo(strInfo + "入场车牌：" + tempModel.InLicensePlate + " 成功！");
                                // Only a successful upload sets the entry's send flag through its
                                // InSeqNo; a failed record keeps its flag and waits 2 s.
                                carService.UpdateCarInSendFlag(tempModel.InSeqNo, true);
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(2000);
                                WriteInfo(strInfo + " 失败！");
                            }
                        }
                    }

                    if (lstOutCarModel != null && lstOutCarModel.Count > 0)
                    {
                        foreach (CarOutDetailModel tempModel2 in lstOutCarModel)
                        {
                            //停车场已有区域进出车辆信息
                            areaParamsModel = areaService.GetRealtimeSpaces();
                            //Duration计算停车时长
                            TimeSpan timeShareSel = tempModel2.OutDate - ((CarInDetailModel)tempModel2).InDate;
                            string payMethod = "";
                            string payTypeName = tempModel2.PayTypeName;
                            string InSeqNo = ((CarInDetailModel)tempModel2).InSeqNo.ToString();//这里使用线上序列号
                            // Pay types 1, 3 and 4 have their own text; every other value, 2 among
                            // them, is sent as the cash text.
                            switch (tempModel2.PayType)
                            {
                                case 1:
                                    payMethod = "脱机时收费";
                                    break;
                                case 3:
                                    payMethod = "储值卡支付";
                                    break;
                                case 4:
                                    payMethod = "银行卡支付";
                                    break;
                                default:
                                    payMethod = "现金支付";
                                    break;
                            }
                            DorvavanRecordReq dorvaVanOutSpaceReq = new DorvavanRecordReq()
                            {
                                DataProviderId = sysInfoSetService.GetItemValue("Parking", "DorvaVanParkId"),
                                ParkId = tordenia.os.Custom.DorvaVan.DorvaVanConfig.ParkId,
                                Norps = areaParamsModel.Total - areaParamsModel.Used,
                                Noops = areaParamsModel.Used,
                                Nopsrafc = 0,
                                Noopsafc = 0,
                                Nopsrfr = 0,
                                Noopsfr = 0,
                                EntryTime = ((CarInDetailModel)tempModel2).InDate.ToString("yyyy-MM-ddTHH:mm:ss"),
                                Lpn = tempModel2.OutLicensePlate,
                                EntryWay = ((CarInDetailModel)tempModel2).IsHandIn ? "手动开闸" : "正常开闸",
                                SpaceId = "",//******暂时没有将车辆和车位绑定
                                ExitTime = tempModel2.OutDate.ToString("yyyy-MM-ddTHH:mm:ss"),
                                Duration = (int)timeShareSel.TotalMinutes,
                                PayMethod = payMethod,
                                ChargesType = "",
                                TotalCost = Convert.ToDouble(tempModel2.Amount),
                                Id = sysInfoSetService.GetItemValue("Parking", "DorvaVanParkId")
                            };
                            DorvaVanResult stgeBackend = dorvaVanService.UpLoadRecord(dorvaVanOutSpaceReq);
                            if (stgeBackend.success)
                            {
                                WriteInfo(strInfo + "出场车牌：" + ((CarInDetailModel)tempModel2).InLicensePlate + " 成功！");
                                // A successful exit is marked by its CardInOutID, passed as a list
                                // with one item.
                                carService.UpdateParkOutDetailStatus(new List<long>() { ((CarInDetailModel)tempModel2).CardInOutID });
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(2000);
                                WriteInfo(strInfo + " 失败！");
                            }

                        }
                    }

                    int sleepTime1 = 0;
                    while (this.Status != CommunicatorStatus.Stop && sleepTime1 < miniteInterval)
                    {
                        System.Threading.Thread.Sleep(200);
                        sleepTime1 += 200;
                    }
                }
                catch (Exception ex)
                {
                    // An exception leaves the rest of the batch unmarked and skips the interval
                    // wait, so the next pass starts after 2 s.
                    WriteError(strInfo + "发生异常,", ex);
                    System.Threading.Thread.Sleep(2000);
                }
            }
        }
        #endregion
        private void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null) return;

            if (ex == null)
            {
                StackFrame cs1 = (new StackTrace(true)).GetFrame(1);
                string pos = string.Format("({0}:{1})", cs1.GetMethod().Name, cs1.GetFileLineNumber());
                Logger.Log.Error(pos + str);
                LogListView.Error(LogType.SocketComm, str);
                return;
            }

            // With an exception only the message and the inner exception, or the exception itself
            // when it has none, are logged, with no caller position.
            Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
            LogListView.Error(LogType.SocketComm, str + " : ", ex.InnerException ?? ex);
        }
        /// <summary>
        /// Ignores empty or whitespace text. It adds the caller's method and line to the main log,
        /// and sends the text to the list view under Misc, while errors go under SocketComm.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str)) return;
            StackFrame cs1 = (new StackTrace(true)).GetFrame(1);
            string cs2 = string.Format("({0}:{1})", cs1.GetMethod().Name, cs1.GetFileLineNumber());
            Logger.Log.Info(cs2 + str);
            LogListView.Info(LogType.Misc, str);
        }
    }
}
