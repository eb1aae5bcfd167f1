/*
 * Pushes the parking lot's static details to the Baidu map service while the EnableBaiduMap switch
 * is on. Run starts no thread when the switch is off. Otherwise the thread calls DoWork and
 * returns after the first pass that raises no exception; a failing pass is logged, stored as the
 * status text and retried after the interval. Branch details come from the configuration section
 * named "c", keys from Config, and the total space count from the car service.
 */
using System;
using System.Threading;
using System.Configuration;
using System.Linq.Expressions;

using tordenia.os.Custom.Baidu;
using tordenia.os.Util;
using TordeNia.Common.Job;
using TordeNia.Common.Extensions;
using ALROREN.Center.Comm;
using ALROREN.Center.Configurations;
using TordeNia.Common.Configuration;
using Config = tordenia.os.Util.Config;
using ALROREN.Park;
using ALROREN.Park.Car;

namespace ALROREN.Center.Jobs
{
    public class ParkingLotInfoPushJob : JobBase
    {
        private Thread _thread;
        private string _status;
        protected override string Name { get { return "ParkingLotInfoPushJob"; } }
        /// <summary>
        /// Unlike the report jobs, this value is passed straight to Thread.Sleep, so it is in
        /// milliseconds; 60000 waits one minute.
        /// </summary>
        private int _interval = 60000;

        public ParkingLotInfoPushJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
            {
                _interval = Args.interval;
            }
        }

        public override void Run()
        {
            if (!ConfigUtil.EnableBaiduMap) 
            {
                return;
            }
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        DoWork();
                        if (ConfigUtil.EnableBaiduMap)
                        {
                            // Leaving the delegate ends the thread, so while the switch stays on,
                            // one successful push is the last one sent.
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        string error = e.GetAllMessage();
                        _status = error + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("ParkingLotInfoPushJob:{0}\t\t{1}", error, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                    }
                    Thread.Sleep(_interval);
                }
            });
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {            
            if (ConfigUtil.EnableBaiduMap) {
                PushParkingLotInfoToBaidu();
            }
        }

        /// <summary>
        /// 将停车场的相关信息推送到百度地图
        /// </summary>
        private void PushParkingLotInfoToBaidu()
        {
            // The as-cast yields null when the section is absent or of another type, and the next
            // access to Branch then throws; the loop catches that and retries.
            CenterSection section = ConfigurationManager.GetSection("c") as CenterSection;
            string partnerid = Config.Get("BaiduMap.partnerid");
            string sk = Config.Get("BaiduMap.sk");
            string park_id = section.Branch.No;
            string park_name = section.Branch.Name;
            string city = section.Branch.City;
            string address = section.Branch.ParkAddress;
            
            // Coordinate must hold longitude then latitude separated by a comma: "113.9,22.5"
            // gives longitude 113.9 and latitude 22.5. Fewer than two parts throws when indexing,
            // and decimal.Parse uses the current culture's number format.
            string[] coords = section.Branch.Coordinate.Split(',');
            decimal longitude = decimal.Parse(coords[0]);
            decimal latitude = decimal.Parse(coords[1]);
            int coord_type = int.Parse(section.Branch.CoordSys);
            
            string business_hours = Config.Get("BusinessHours");
            string price = Config.Get("ParkPriceRule");
            int total_berth_num = 0;

            ParkFactory factory = new ParkFactory();
            using (factory)
            {
            var carService = factory.GetService<ICarService>();
            try
            {
                var model = carService.GetParkLotSurplusInfo(-1);//传-1表示获取总泊位数
                total_berth_num = model.Total;
            }
            catch (Exception e)
            {
                throw new Exception("获取总车位数时出现错误", e);
            }

            try
            {
                var baiduMapService = ObjectFactory.GetService<BaiduMapService>();
                var result = baiduMapService.PushParkingLotInfo(partnerid, sk, park_id, park_name, city, address, longitude, latitude, coord_type, business_hours, total_berth_num, price);
                // A non-zero error code becomes an exception here, which the catch below wraps
                // again, so the logged error nests the service message inside the push message.
                if (result.ErrCode != 0)
                {
                    throw new Exception(result.ErrMsg);
                }
            }
            catch (Exception e)
            {
                throw new Exception("推送停车场静态信息到百度地图时出现错误", e);
            }
            }
        }
    }
}
