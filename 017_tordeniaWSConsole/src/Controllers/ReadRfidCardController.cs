/*
 * Serves a Web API action that reads one RFID tag TID from a USB HID reader chosen by the vendor
 * and product ids in the JSON body. Under a static lock, Post lists the USB HID devices and opens
 * each one whose name contains both ids. For each, it subscribes the static tag callbacks, stops
 * the reader, starts an EPC inventory that also reads TID, waits half a second, and checks that a
 * callback stored a TID. The callbacks write into the static _tid, which Post returns; any failure
 * is logged, and the current _tid, empty when nothing was read, is returned.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 从Http请求中读取RFID的tid
    /// </summary>
    public class ReadRfidCardController : ApiController
    {
        /// <summary>
        /// Shared by all requests, because the static tag callbacks write the TID here; requests
        /// are serialized on _tidLock so they do not overwrite each other's value.
        /// </summary>
        static string _tid = "";

        private static readonly object _tidLock = new object();

        // POST api/<controller>
        [HttpGet, HttpPost]
        public string Post([FromBody] JObject req)
        {
            // Both keys are read before the lock is taken, and their values are later matched
            // against device names.
            string vid = req["vid"].ToString();
            string pid = req["pid"].ToString();


            lock (_tidLock)
            {
            try
            {
                var deviceList = new List<string>();
                deviceList = GDotnet.Reader.Api.DAL.GClient.GetUsbHidList();

                _tid = "";
                foreach (var name in deviceList)
                {
                    // Matching ignores case because both sides are upper-cased. Every matching
                    // device is tried in turn, and _tid is cleared only once before the loop, so
                    // the value from the last device read is the one returned.
                    if (name.ToUpper().Contains(vid.ToUpper()) && name.ToUpper().Contains(pid.ToUpper()))
                    {
                        var client = new GDotnet.Reader.Api.DAL.GClient();
                        GDotnet.Reader.Api.Protocol.Gx.eConnectionAttemptEventStatusType eConnectionAttemptEventStatusType;
                        if (client.OpenUsbHid(name, IntPtr.Zero, 3000, out eConnectionAttemptEventStatusType))
                        {
                            try
                            {
                            // The handlers are attached before the inventory starts, so tags
                            // reported during the read reach _tid.
                            client.OnEncapedTagEpcLog += new GDotnet.Reader.Api.DAL.delegateEncapedTagEpcLog(OnEncapedTagEpcLog);
                            client.OnEncapedTagEpcOver += new GDotnet.Reader.Api.DAL.delegateEncapedTagEpcOver(OnEncapedTagEpcOver);

                            GDotnet.Reader.Api.Protocol.Gx.MsgBaseStop msgBaseStop = new GDotnet.Reader.Api.Protocol.Gx.MsgBaseStop();
                            // The reader is stopped first and RtCode must be 0; otherwise the
                            // exception leaves the device loop and goes to the outer catch.
                            client.SendSynMsg(msgBaseStop);
                            if (msgBaseStop.RtCode != 0)
                            {
                                throw new Exception("读卡器设备停止失败！");
                            }


                            GDotnet.Reader.Api.Protocol.Gx.MsgBaseInventoryEpc msgBaseInventoryEpc = new GDotnet.Reader.Api.Protocol.Gx.MsgBaseInventoryEpc();
                            msgBaseInventoryEpc.AntennaEnable = 0x0F;
                            msgBaseInventoryEpc.InventoryMode = 0x00;
                            msgBaseInventoryEpc.ReadTid = new GDotnet.Reader.Api.Protocol.Gx.ParamEpcReadTid();
                            msgBaseInventoryEpc.ReadTid.Mode = 0;
                            msgBaseInventoryEpc.ReadTid.Len = 6;
                            client.SendSynMsg(msgBaseInventoryEpc);
                            if (msgBaseInventoryEpc.RtCode != 0)
                            {
                                throw new Exception("设备读取EPC数据失败！");
                            }

                            // Gives the callbacks time to store a TID before it is checked;
                            // nothing else waits for them.
                            Thread.Sleep(500);


                            // A blank _tid throws here, so the request ends in the catch and
                            // returns that unchanged blank value.
                            if (string.IsNullOrWhiteSpace(_tid))
                            {
                                throw new Exception("tid为空！");
                            }


                            client.SendSynMsg(msgBaseStop);
                            if (msgBaseStop.RtCode != 0)
                            {
                                throw new Exception("读取EPC结束后，读卡器设备停止失败！");
                            }
                            }
                            finally
                            {
                                // The callbacks are static methods, so a new delegate compares
                                // equal to the one that was added, and -= removes it.
                                client.OnEncapedTagEpcLog -= new GDotnet.Reader.Api.DAL.delegateEncapedTagEpcLog(OnEncapedTagEpcLog);
                                client.OnEncapedTagEpcOver -= new GDotnet.Reader.Api.DAL.delegateEncapedTagEpcOver(OnEncapedTagEpcOver);
                                try
                                {
                                    // A final stop is always sent, and the nested finally makes
                                    // Close run even if that stop throws.
                                    client.SendSynMsg(new GDotnet.Reader.Api.Protocol.Gx.MsgBaseStop());
                                }
                                finally
                                {
                                    client.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                tordenia.os.Util.Logger.GetRoot().Error("读取TID数据失败！" + ex.Message);
            }

            // Returned while the lock is still held, so no other request can reset _tid between
            // the read and the return.
            return _tid;
            }
        }


        public static void OnEncapedTagEpcLog(GDotnet.Reader.Api.DAL.EncapedLogBaseEpcInfo msg)
        {
            // Only results with Result 0 and a non-blank Epc store their Tid; when several tags
            // are reported, the last one wins.
            if (msg != null && msg.logBaseEpcInfo.Result == 0)
            {
                if (!string.IsNullOrWhiteSpace(msg.logBaseEpcInfo.Epc))
                {
                    _tid = msg.logBaseEpcInfo.Tid;
                }
            }
        }

        public static void OnEncapedTagEpcOver(GDotnet.Reader.Api.DAL.EncapedLogBaseEpcOver msg)
        {
            // Takes no action beyond the null check; Post does not use the end of the inventory
            // and relies on its fixed pause instead.
            if (null == msg)
            {
                return;
            }
        }

    }
}
