/*
 * Periodically reports the door Bluetooth devices listed by the shake web service to the park web
 * service for the area in the CatAreaID setting. Run starts one background thread that calls
 * DoWork. The thread records any exception text with a timestamp in _status and the log, then
 * sleeps _interval milliseconds. DoWork turns the JSON array from GetDoorBluetooth into door
 * device models and sends the whole list in one UpdateShakeDevice call.
 */
using System;
using System.Configuration;
using tordenia.os.Util;
using ALROREN.Center.WSModel;
using ALROREN.Center.WSProxy;
using ALROREN.Center.WSProxy.ShakeWebService;
using TordeNia.Common.Job;
using System.Threading;
using TordeNia.Common.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ResResult = ALROREN.Center.WSModel.ResResult;


namespace ALROREN.Center.Jobs
{
    public class CatDoorBluetoothUploadJob : JobBase
    {
        private Thread _thread;



        protected override string Name
        {
            get
            {
                return "CatDoorBluetoothUploadJob";
            }
        }

        /// <summary>
        /// Written only on failure, so it keeps the latest error even after later successful
        /// passes.
        /// </summary>
        private string _status;

        /// <summary>
        /// Milliseconds between passes; the default 1800000 is 30 minutes. An interval job argument
        /// replaces it and is used unscaled.
        /// </summary>
        private int _interval = 1800000;

        public CatDoorBluetoothUploadJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
            {
                _interval = Args.interval;
            }
        }

        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.GetAllMessage();
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("CatDoorBluetoothUploadJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                    }
                    Thread.Sleep(_interval);
                }
            });

            _thread.Name = this.Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            // Aborts the worker unless it is already aborted; if Run was never called, _thread is
            // null and nothing happens.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            // CatAreaID must be an integer app setting. A missing or non-numeric value throws, and
            // the loop in Run records the error.
            int areaId = int.Parse(ConfigurationManager.AppSettings["CatAreaID"]);

            var wsProxy = WSProxyFactory.GetCAToneParkWebService();

            ResResult res = null;

            var shakeWsProxy = WSProxyFactory.GetShakeWebService();
            
            string result = shakeWsProxy.GetDoorBluetooth();

            JArray array = JArray.Parse(result);

            // Each element must have BDID and DoorName properties. An empty array sends null
            // instead of a list.
            if (array != null && array.Count > 0)
            {
                ShakeDeviceModel[] list = new ShakeDeviceModel[array.Count];

                for (int i = 0; i < array.Count; i++)
                {
                    list[i] = new ShakeDeviceModel();
                    list[i].AreaID = areaId;
                    list[i].DeviceType = ShakeDeviceType.Door;
                    list[i].BDID = array[i]["BDID"].ToString();
                    list[i].DeviceName = array[i]["DoorName"].ToString();
                }
                res = wsProxy.UpdateShakeDevice(areaId, list);
            }
            else
            {
                res = wsProxy.UpdateShakeDevice(areaId, null);
            }

            // A non-zero ErrCode is reported like an exception: _status gets the message and time,
            // and the log gets a line.
            if (res.ErrCode != 0)
            {
                string msg = res.ErrMsg;
                _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Log(string.Format("CatDoorBluetoothUploadJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
            }
        }
    }
}
