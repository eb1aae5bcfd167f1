/*
 * Polls the status of a list of red envelopes on one background thread and writes each successful
 * answer back through the order web service. GetInstance hands out one shared instance. Run stores
 * the list, key and area id in static fields, and it starts the thread only when the thread is not
 * alive. Each pass queries every entry, updates the order service only when both return_code and
 * result_code are SUCCESS, then sleeps an hour before the next pass.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.WXServices.WXPay
{
    /// <summary>
    /// 获取红包状态的定时线程
    /// </summary>
    public class RedEnvelopeQuery
    {
        private static int _areaId;
        private static string _key;
        private static List<WxPayData> _inputObjs;
        private Thread _thread;

        private static readonly object SyncRoot = new object();

        private static RedEnvelopeQuery _instance;

        //构造方法设为私有，就不能在外面直接生成对象了
        private RedEnvelopeQuery()
        {
        }

        /// <summary>
        /// The outer null test skips the lock once the instance exists. The inner test stops two
        /// threads that both passed the outer test from each creating an instance.
        /// </summary>
        public static RedEnvelopeQuery GetInstance()
        {
            if (_instance == null)
            {
                lock (SyncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new RedEnvelopeQuery();
                    }
                }
            }
            return _instance;
        }

        public void Run(List<WxPayData> inputObjs,string key,int areaId)
        {
            // A later call replaces these static fields, so the running loop reads the new list,
            // key and area id as it reaches them, without a restart.
            _areaId = areaId;
            _key = key;
            _inputObjs = inputObjs;
            if (_thread == null)
            {
                _thread = new Thread(UpdateStatus);
            }
            if (!_thread.IsAlive)
            {
                // As a background thread, it does not keep the process alive at shutdown.
                _thread.IsBackground = true;
                _thread.Start();
            }
        }

        private void UpdateStatus()
        {
            while (true)
            {
                    foreach (WxPayData wxPayData in _inputObjs)
                    {
                        Logger.GetRoot().Info(string.Format("准备查询红包[{0}]状态", wxPayData.GetValue("mch_billno")));

                        var orderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();


                        WxPayData result = WxPayApi.GetRedEnvelopeStatus(wxPayData, _key);

                        // The checks are nested because result_code is read only after return_code
                        // is SUCCESS, and a null result_code skips the update.
                        if (result != null && string.Equals("SUCCESS", result.GetValue("return_code").ToString(), System.StringComparison.CurrentCulture))
                        {
                            if (result.GetValue("result_code") != null && string.Equals("SUCCESS", result.GetValue("result_code").ToString(), System.StringComparison.CurrentCulture))
                            {
                                int status = Convert.ToInt32(result.GetValue("status").ToString());
                                DateTime sendTime = Convert.ToDateTime(result.GetValue("send_time").ToString());
                                // When rcv_time is missing, DateTime.MinValue is passed in its
                                // place.
                                DateTime rcvTime = result.GetValue("rcv_time") != null ? Convert.ToDateTime(result.GetValue("rcv_time").ToString()) : DateTime.MinValue;
                                string openId = result.GetValue("openid").ToString();
                                string mchBillNo = result.GetValue("mch_billno").ToString();

                                orderWebService.UpdateRedEnvelopeStatus(_areaId, mchBillNo, status, openId, sendTime, rcvTime);

                            }
                        }
                    }
                // 3600 * 1000 ms is one hour between passes.
                Thread.Sleep(3600*1000); //60分钟 3600 * 1000  
            }
        }
    }
}
