/*
 * Drives the car park's LED count displays: one group of screens shows the total count, another
 * the five-floor count. Init parses the two configured lists into NodeModel objects of node
 * address and port numbers. DriverFiveFloorLedDisplay stores a new five-floor count, pushes it to
 * every five-floor port, then always calls DriverTotalLedDisplay. That method adds the count from
 * PLS_ParkLotStatus and resends to every total port only when the sum has changed. Settings are
 * read lazily and cached, LockObj guards the shared counts and total-display sends, and IsFinally
 * is false while a total update runs.
 */
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Server.Com;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.BLL;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;

namespace TordeNia.ParkLotSystem.FileServer.ViewModels
{
    /// <summary>
    /// LED处理类
    /// </summary>
    public class ixvotro
    {
        //是否执行完成了，有时候计算大屏总车位数值的时候，驱动LED点卡住了，这个时候可能会多次计算出来总车位数值，这里可以判断上次驱动是否结束了。避免卡死问题
        public static bool IsFinally = true;
        //是否开启LED项目
        private static int _Ishrbwd = -1;
        /// <summary>
        /// -1 marks "not read". A missing or non-numeric setting leaves -1, so it is read again on
        /// the next access and -1 is returned; 0 is cached like any other value.
        /// </summary>
        public static int Ishrbwd
        {
            get
            {
                if (_Ishrbwd < 0)
                {
                    try
                    {
                        _Ishrbwd = Convert.ToInt32(ConfigurationManager.AppSettings["Ishrbwd"].ToString());
                    }
                    catch
                    { }
                }
                return _Ishrbwd;
            }
        }

        //LED屏幕驱动时间间隔：秒
        private static int _bwdIntelval = -1;
        /// <summary>
        /// Same lazy read as Ishrbwd, with -1 returned while the setting is absent or invalid.
        /// </summary>
        public static int bwdIntelval
        {
            get
            {
                if (_bwdIntelval < 0)
                {
                    try
                    {
                        _bwdIntelval = Convert.ToInt32(ConfigurationManager.AppSettings["bwdIntelval"].ToString());
                    }
                    catch
                    { }
                }
                return _bwdIntelval;
            }
        }

        //LED显示总数的配置
        private static string _TotalLedList = "";
        /// <summary>
        /// Cached only once non-blank; a blank or missing value is re-read on each access.
        /// </summary>
        public static string TotalLedList
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_TotalLedList))
                {
                    try
                    {
                        _TotalLedList = ConfigurationManager.AppSettings["TotalLedList"].ToString();
                    }
                    catch
                    { }
                }
                return _TotalLedList;
            }
        }

        //五楼显示LED配置
        private static string _FiveFloorLedList = "";
        public static string FiveFloorLedList
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_FiveFloorLedList))
                {
                    try
                    {
                        _FiveFloorLedList = ConfigurationManager.AppSettings["FiveFloorLedList"].ToString();
                    }
                    catch
                    { }
                }
                return _FiveFloorLedList;
            }
        }

        //总车位数量
        public static int TotalFloorNum = 0;
        //五楼车位数量
        public static int FiveFloorNum = 0;
        //多线程锁
        public static object LockObj = new object();
        //总车位LED模型
        public static NodeModel TotalLedLst = new NodeModel();
        //五楼LED模型
        public static NodeModel FiveFloorLedLst = new NodeModel();


        /// <summary>
        /// Until this runs, both models have empty lists and the Driver methods send nothing; parse
        /// errors from GetModel propagate out of Init.
        /// </summary>
        public static void Init()
        {
            TotalLedLst = GetModel(TotalLedList);
            FiveFloorLedLst = GetModel(FiveFloorLedList);
        }

        /// <summary>
        /// 从配置中读取并反序列化LED屏幕配置信息实体模型
        /// </summary>
        public static NodeModel GetModel(string str)
        {
            // The setting is a comma-separated series of JSON objects without outer brackets,
            // which are added here, so the text is never blank and the check below always passes.
            str = "[" + str + "]";
            NodeModel model = new NodeModel();
            if (!string.IsNullOrWhiteSpace(str))
            {
                object decoded = JSON.Decode(str, typeof(IList<LEDConfigEntity>));
                IList<LEDConfigEntity> ledList = (IList<LEDConfigEntity>)decoded;
                if (ledList != null && ledList.Count > 0)
                {
                    model.List = new List<NodePortModel>();
                    foreach (LEDConfigEntity item in ledList)
                    {
                        NodePortModel portModel = new NodePortModel();
                        // Example: nodeaddr "3" and ledport "1,2" give NodeAddr 3 and Port {1, 2}.
                        // A non-numeric value throws out of GetModel, and Split always yields at
                        // least one element, so Port is always allocated.
                        portModel.NodeAddr = Convert.ToInt32(item.nodeaddr);
                        string[] arrs = item.ledport.Split(new char[] { ',' });
                        if (arrs.Length > 0)
                        {
                            portModel.Port = new int[arrs.Length];
                            for (int i = 0; i < arrs.Length; i++)
                            {
                                portModel.Port[i] = Convert.ToInt32(arrs[i]);
                            }
                        }
                        model.List.Add(portModel);
                    }
                }
            }
            return model;
        }


        /// <summary>
        /// 驱动总数LED显示的方法
        /// </summary>
        public static void DriverTotalLedDisplay()
        {
            // IsFinally is set back to true only when the method reaches its end; an exception
            // escaping before that leaves it false.
            IsFinally = false;
            if (TotalLedLst != null && TotalLedLst.List != null)
            {
                int lotCount = PLS_ParkLotStatus.Instance().Count(); //原来的车场数量根据数据库计算
                // Example: FiveFloorNum 20 plus 100 from the status list gives 120, sent as
                // "0120"; if TotalFloorNum is already 120, nothing is sent. Since TotalFloorNum
                // starts at 0, a total of 0 is never sent.
                int totalCount = FiveFloorNum + lotCount;
                if (TotalFloorNum != totalCount)
                {
                    // Updated before sending, so a send that fails is not retried until the total
                    // changes again.
                    TotalFloorNum = totalCount;
                    for (int i = 0; i < TotalLedLst.List.Count; i++)
                    {
                        for (int j = 0; j < TotalLedLst.List[i].Port.Length; j++)
                        {
                            bool gotLock = false;
                            try
                            {
                                // The lock is taken per port and held for the whole send,
                                // serialising each total-display send with the FiveFloorNum
                                // update; send errors are swallowed.
                                System.Threading.Monitor.Enter(LockObj, ref gotLock);
                                try
                                {
                                    // PadLeft only widens: 12345 stays five characters.
                                    string cardno = totalCount.ToString().PadLeft(4, '0');
                                    DriverLed(cardno, (ushort)TotalLedLst.List[i].NodeAddr, (ushort)TotalLedLst.List[i].Port[j]);
                                }
                                catch
                                { }
                            }
                            finally
                            {
                                if (gotLock) System.Threading.Monitor.Exit(LockObj);
                            }
                        }
                    }
                }
                
            }
            IsFinally = true;
        }


        /// <summary>
        /// 驱动五楼LED显示的方法
        /// </summary>
        public static void DriverFiveFloorLedDisplay(int num)
        {
            // Only a changed count is stored and sent, but the total display is checked on every
            // call.
            if (FiveFloorNum != num)
            {
                bool gotLock = false;
                try
                {
                    // The lock covers just the assignment; the five-floor sends below run without
                    // it.
                    System.Threading.Monitor.Enter(LockObj, ref gotLock);
                    FiveFloorNum = num;
                }
                finally
                {
                    if (gotLock) System.Threading.Monitor.Exit(LockObj);
                }
                if (FiveFloorLedLst != null && FiveFloorLedLst.List != null)
                {
                    for (int i = 0; i < FiveFloorLedLst.List.Count; i++)
                    {
                        for (int j = 0; j < FiveFloorLedLst.List[i].Port.Length; j++)
                        {
                            try
                            {
                                string info = num.ToString();
                                X5002ReqPackage reqPackage = new X5002ReqPackage();
                                LedPackage pack = new LedPackage();
                                pack.SetAddr(FiveFloorLedLst.List[i].Port[j]);
                                pack.Color = 0x00;
                                // Five digits, e.g. 42 is sent as "00042". The port number serves
                                // as the LED package address and the node address as the packet
                                // destination.
                                pack.Text = num.ToString().PadLeft(5, '0');
                                reqPackage.ComData = pack.Pack();
                                ReqPackage package = reqPackage;
                                package.DestAddr = (ushort)(FiveFloorLedLst.List[i].NodeAddr);
                                Package package1 = package.SyncSend();
                            }
                            catch
                            { }
                        }
                    }
                }
            }
            DriverTotalLedDisplay();
        }

        /// <summary>
        /// Builds one frame for the screen at portAddr behind node destAddr: fixed header bytes
        /// with the port's two ASCII hex digits at positions 1 and 2, the info text in code page
        /// 936, a two-character checksum, then CR LF. The frame is sent synchronously, and
        /// exceptions propagate to the caller.
        /// </summary>
        public static void DriverLed(string info, ushort destAddr, ushort portAddr)
        {
            // Example: port 10 gives "A", padded to "0A", bytes 0x30 0x41. Ports of 256 or more
            // give three digits, of which only the first two are used.
            string port = Convert.ToString((int)portAddr, 16).ToUpper();
            port = port.PadLeft(2, '0');
            byte[] portbyts = Encoding.ASCII.GetBytes(port);
            ReqPackage package;
            List<byte> bytesList = new List<byte>();
            byte[] contoltype = new byte[]{
                0x02, portbyts[0], portbyts[1], 0x54, 0x30, 0x3d,  0x30, 0x41, 0x30, 0x41, 0xbf, 0xd5, 0xce, 0xbb
            };
            foreach (byte b in contoltype)
            {
                bytesList.Add(b);
            }
            byte[] cardnoBytes = Encoding.GetEncoding(936).GetBytes(info);
            foreach (byte b in cardnoBytes)
            {
                bytesList.Add(b);
            }
            // The checksum covers the header array only, port digits included, not the info bytes.
            byte[] cheksum = CheckSum(contoltype);
            bytesList.Add(cheksum[0]);
            bytesList.Add(cheksum[1]);
            bytesList.Add(0x0d);
            bytesList.Add(0x0a);
            X5002ReqPackage of501 = new X5002ReqPackage();
            of501.ComData = bytesList.ToArray();
            package = of501;
            package.DestAddr = destAddr;
            Package package1 = package.SyncSend();
        }

        /// <summary>
        /// XOR of all bytes, returned as two upper-case ASCII hex digits: {0x02, 0x30} XOR to 0x32,
        /// giving bytes 0x33 0x32. Null or empty input throws.
        /// </summary>
        private static byte[] CheckSum(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 1)
                throw new Exception("参数错误");

            byte total = bytes[0];
            for (int i = 1, n = bytes.Length; i < n; i++)
            {
                total = (byte)(total ^ bytes[i]);
            }

            return ByteToHex(total);
        }

        private static byte[] ByteToHex(byte b)
        {
            // High nibble first: 0x3A gives 0x33 ('3') then 0x41 ('A').
            return new byte[] { (byte)Convert.ToString(b >> 4, 16).ToUpper()[0], 
                (byte)Convert.ToString(b & 15, 16).ToUpper()[0] };
        }
    }

    #region ----LED屏相关----
    public class NodeModel
    {
        /// <summary>
        /// Starts as an empty list, so loops over an unconfigured model run zero times.
        /// </summary>
        public IList<NodePortModel> List = new List<NodePortModel>(); 
    }
    public class NodePortModel
    {
        public int NodeAddr;
        /// <summary>
        /// One LED port per element, all reached through the same NodeAddr.
        /// </summary>
        public int[] Port;
    }
    #endregion

    /// <summary>
    /// LED大屏配置文件实体
    /// </summary>
    [Serializable]
    public class LEDConfigEntity
    {
        /// <summary>
        /// Both values are kept as text; GetModel converts them to numbers and throws on anything
        /// non-numeric.
        /// </summary>
        public LEDConfigEntity() { }

        private string _nodeaddr;
        /// <summary>
        /// 读卡器地址
        /// </summary>
        public string nodeaddr
        {
            get { return _nodeaddr; }
            set { _nodeaddr = value; }
        }

        private string _ledport;
        /// <summary>
        /// LED屏端口地址
        /// </summary>
        public string ledport
        {
            get { return _ledport; }
            set { _ledport = value; }
        }
    }
}
