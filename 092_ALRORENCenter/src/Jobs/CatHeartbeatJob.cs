/*
 * Sends a periodic heartbeat to a remote parking web service on a background thread and keeps a
 * client configuration file's remote IP in step with the reply. Run loops forever: it calls
 * DoWork, stores any exception text with a timestamp in _status, then sleeps for the interval.
 * DoWork builds the request from PubFactory system settings and appSettings, sends HeartBeat2, and
 * records the reply message in _status. When the reply has a zero error code and a non-empty
 * message, DoWork writes that message into the remoteIp attribute of the first branch element in
 * ALROREN.Client.UI.exe.config.
 */
using System;
using System.Linq;
using System.Threading;
using ALROREN.Center.WSProxy;
using ALROREN.Center.WSModel;
using TordeNia.Common.Extensions;
using ALROREN.Pub;
using ALROREN.Pub.SysInfoSet;
using System.Configuration;
using TordeNia.Common.Job;
using TordeNia.Common.Configuration;
using System.Xml.Linq;
using System.Reflection;
using System.IO;

namespace ALROREN.Center.Jobs
{
    public class CatHeartbeatJob : JobBase
    {
        private Thread _thread;
        private string _status = null;

        protected override string Name
        {
            get { return "CatHeartbeatJob"; }
        }

        /// <summary>
        /// 是否使用固定的远程ip
        /// </summary>
        protected virtual bool IsFixedRemoteIp
        {
            // If the IsFixedRemoteIp setting is missing, isFixed is null and Equals throws, which
            // the catch turns into false. Only the exact lower-case text "true" enables it.
            get {
                string isFixed = ConfigurationManager.AppSettings["IsFixedRemoteIp"];
                try
                {
                    return isFixed.Equals("true");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private int _interval = 60000;

        public CatHeartbeatJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
            {
                // The interval is in milliseconds because it goes straight to Thread.Sleep.
                // Without an interval argument the default of one minute is kept.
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
                    catch (Exception e)
                    {
                        string message = e.GetAllMessage();
                        _status = message + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(String.Format("CatHeartbeatJob:{0}\t\t{1}", message, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                    }

                    // The loop also sleeps after a failed pass, so a failure is retried only after
                    // a full interval.
                    Thread.Sleep(_interval);
                }
            });
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
        }


        public override void Stop()
        {
            if (_thread != null && _thread.ThreadState != System.Threading.ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            // Fifteen minutes is the fallback when the Parking/FreeLeaveMinute setting is empty. A
            // stored value of "30" replaces it with 30.
            CatHealthCheckReqPackage req = new CatHealthCheckReqPackage() {
            FreeLeaveMinutes = 15};
            try
            {
                var factory = new PubFactory();
                using (factory)
                {
                var service = factory.GetService<ISysInfoSetService>();
                string freeLeaveMinute = service.GetItemValue("Parking", "FreeLeaveMinute");
                if( !string.IsNullOrEmpty(freeLeaveMinute))
                {
                    req.FreeLeaveMinutes = int.Parse(freeLeaveMinute);
                }

                req.BlueSecret =  service.GetItemValue("Access", "BlueSecret");
                }
            }
            catch(Exception e)
           {
                // A failure while reading settings, including a non-numeric FreeLeaveMinute, is
                // only logged and the heartbeat is still sent. Fields assigned after the failure,
                // such as BlueSecret, stay unset.
                Log(String.Format("CatHeartbeatJob:{0}\t\t{1}", e.Message, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
           }
            
             if( IsFixedRemoteIp )
                req.CurrentCheckInterval = -1;

            // A missing or non-numeric CatAreaID throws here, which ends the pass; the loop in Run
            // then records the error.
            req.ParkID = int.Parse(ConfigurationManager.AppSettings["CatAreaID"]);
            var service2 = WSProxyFactory.GetEllaZaParkWebService();
                
            var result = service2.HeartBeat2(req);
            string message = result.ErrMsg;

            _status = message + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Log(String.Format("CatHeartbeatJob:{0},{2}\t\t{1}", message, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine,req.FreeLeaveMinutes));

            // A zero ErrCode with a message means the message is a remote IP to store. The file is
            // saved only when the stored value differs, so identical replies do not rewrite it.
            if( result.ErrCode == 0 && !string.IsNullOrEmpty(result.ErrMsg) )
            {
                var assembly = Assembly.GetExecutingAssembly();  
                var directory = Path.GetDirectoryName(assembly.Location);  
                var configPath = Path.Combine(directory, "ALROREN.Client.UI.exe.config");  
                dynamic cfg = new AppConfigDynamic(configPath);
                XDocument doc = cfg.Doc;
                if(doc.Descendants("branch").First().Attribute("remoteIp").Value != result.ErrMsg)
                {
                    doc.Descendants("branch").First().Attribute("remoteIp").Value = result.ErrMsg;
                    (cfg as AppConfigDynamic).Save();
                }
            }
        }
    }
 
}
