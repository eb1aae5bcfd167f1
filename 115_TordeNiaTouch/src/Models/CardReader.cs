/*
 * Wraps a serial IC card reader and answers questions about the card on it. The constructor only
 * stores the port number, baud rate and two sector numbers, and gets a log from a service factory.
 * Init reads the dongle data, opens the port and, unless in debug mode, sends three setup
 * commands; only then does it hook the card event. Accept sets the callback that the event
 * forwards each card number to, and IsInPark, IsLocalize and GetLocalizerNo each read one sector
 * and decode its first block. Init must run first, because Reader is assigned only there.
 */
namespace TordeNia.Touch.Models
{
    using TordeNia.CardSystem.Function.Card;
    using TordeNia.CardSystem.Server;
    using TordeNia.CardSystem.Server.Com;
    using TordeNia.CardSystem.Server.Packages;
    using TordeNia.CardSystem.Server.Packages.Card;
    using TordeNia.Common.Log;
    using TordeNia.Touch.Services;
    using System;

    public class CardReader : IDisposable
    {
        /// <summary>
        /// Every request and reply string is written here through Log.
        /// </summary>
        TordeNia.Common.Log.ILog log;
        ServiceFactory service;
        /// <summary>
        /// 停车场项目扇区
        /// </summary>
        public int ParkSect { get; private set; }
        /// <summary>
        /// 寻车机扇区
        /// </summary>
        public int CarLocalizerSect { get; private set; }
        /// <summary>
        /// COM口
        /// </summary>
        public int Channel { get; private set; }
        /// <summary>
        /// 波特率
        /// </summary>
        public int Baud { get; private set; }

        /// <summary>
        /// Stays null until Init reaches the point where it builds the reader, and keeps that
        /// instance even if opening the port then fails.
        /// </summary>
        protected ICCardReader Reader { get; private set; }
        /// <summary>
        /// For example, Channel 3 gives "COM3".
        /// </summary>
        public string Port { get { return "COM" + Channel; } }

        public CardReader(int com, int baud, int parkSect, int carLocalizerSect)
        {
            this.Channel = com;
            this.Baud = baud;

            this.ParkSect = parkSect;
            this.CarLocalizerSect = carLocalizerSect;

            service = new ServiceFactory();
            log = service.CreateLog();
        }
        
        /// <summary>
        /// Request built locally with a fixed command and a fixed three-byte payload; Init sends it
        /// last.
        /// </summary>
        class X2840ReqPackage : ReqPackage
        {
            public X2840ReqPackage()
            {
                this.Command = 0x2840;
                this.Data = new byte[] { 0x01, 0x01, 0x01 };
            }
        }

        /// <summary>
        /// Null until Accept is called, so cards read before then are dropped.
        /// </summary>
        Action<string> _action;
        void Log(string arg)
        {
            // Puts a millisecond timestamp first, then two tabs, then the message, ending with
            // CRLF.
            string str = string.Format("{1}\t\t{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(str);
        }

        /// <summary>
        /// true正常初始化
        /// false初始化失败，需要重启
        /// </summary>
        /// <returns></returns>
        public bool Init(bool isDebug)
        {
            // A separate factory from the field, used only to fetch dongle data.
            var svc = new ServiceFactory();
            string str = string.Empty;
            try
            {
                str = svc.CreateDataService().GetDogInfo();

            }
            catch
            {
                // Any failure to fetch the dongle data becomes this generic exception, and the
                // original one is not kept.
                throw new Exception("取加密狗错误");
            }
            // Dongle problems throw, while reader problems later in Init return false instead.
            if (string.IsNullOrWhiteSpace(str))
                throw new Exception("取不到加密狗信息");
            DogStuct dog = null;
            try
            {
                dog = new DogStuct(str);
            }
            catch
            {
                throw new Exception("加密狗结构错误");
            }


            // AllowBlank and AllowUser are parsed as hexadecimal, so "1F" becomes 31. A value
            // above FF throws OverflowException, which is not caught here.
            var req1288 = new X1288ReqPackage
            {
                AMBlank = Convert.ToByte(dog.AllowBlank, 16),
                AUserPsw = Convert.ToByte(dog.AllowUser, 16),
                APInitPsw = dog.InitPsw,
                APUserPsw = dog.UserPsw,
            };
            // The int sector settings are cast to byte unchecked, so 260 would become 4.
            var req1207 = new X1207ReqPackage
            {
                SectorNum = 0x04,

                /// 停车场工程扇区
                PUseSector1 = (byte)ParkSect,

                /// 月票工程扇区
                AUseSector1 = (byte)0,
                AUseSector2 = (byte)0,

                /// 寻车机工程扇区
                LSector = (byte)CarLocalizerSect,
            };
            var req2840 = new X2840ReqPackage();
            {
                req2840.SetSerial();
            }

            // Assigned before Open, so Dispose still attempts a close if Open throws.
            Reader = new ICCardReader(Port, Baud);

            /// 打开串口
            try
            {
                Reader.Open();
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                Log(msg);
                // Only the message is carried into the new exception.
                throw new Exception(msg);
            }

            bool isReady;
            try
            {
                // Debug mode sends nothing and treats the reader as ready.
                if (!isDebug)
                {
                    Package res = null;
                    Log(req1288.ToString());
                    // Order is key setup (1288), sector layout (1207), then 2840. The && chain
                    // stops at the first null reply, so later commands are not sent.
                    // A null reply is logged as "null", and the port is then closed below.
                    res = Reader.Write(req1288);
                    Log(res != null ? res.ToString() : "null");
                    isReady = res != null;
                    Log(req1207.ToString());
                    isReady = isReady && (res = Reader.Write(req1207)) != null;
                    Log(res != null ? res.ToString() : "null");
                    Log(req2840.ToString());
                    isReady = isReady && (res = Reader.Write(req2840)) != null;
                    Log(res != null ? res.ToString() : "null");
                }
                else
                    isReady = true;
            }
            catch
            {
                // An exception from any command closes the port and makes Init return false
                // instead of throwing.
                Log("初始化读头失败");
                try
                {
                    Reader.Close();
                }
                catch { }
                return false;
            }
            // The card event is subscribed only when all three replies arrived or debug mode was
            // used.
            if (isReady)
            {
                /// 安装卡事件
                Reader.Received += Reader_Received;
                return true;
            }
            else
            {
                Log("关闭读头");
                Reader.Close();
                return false;
            }
        }
        void Reader_Received(object sender, CardEventArgs e)
        {
            if (_action != null)
                _action(e.CardNo);
        }

        /// <summary>
        /// Replaces any earlier callback, because only one is kept.
        /// </summary>
        public void Accept(Action<string> action)
        {
            _action = action;
        }

        /// <summary>
        /// 判断是否停车卡
        /// </summary>
        /// <returns></returns>
        public bool IsInPark()
        {
            // Reads the parking sector with ReadPurview 2, the same request IsLocalize sends.
            var req = new X2980ReqPackage
            {
                SectorNum = (byte)ParkSect,
                ReadPurview = 2,
            };
            req.SetSerial();
            Log(req.ToString());
            var res = Reader.Write(req);
            Log(res != null ? res.ToString() : "null");
            // With no reply the method falls to the else branch and returns true, while IsLocalize
            // returns false in the same case.
            if (res != null)
            {
                var res2980 = res.Create<X2980ResPackage>();
                /// Block0
                var block0 = res2980[0];

                /// 用户停车卡解包
                var userCard = new UserParkCardBlock2(block0);
                // Any nonzero AreaFlag1 counts as a parking card.
                return userCard.AreaFlag1 != 0;
            }
            else
                return true;
        }

        /// <summary>
        /// 判断是否寻车机卡
        /// </summary>
        /// <returns></returns>
        public bool IsLocalize()
        {
            var req = new X2980ReqPackage
            {
                SectorNum = (byte)ParkSect,
                ReadPurview = 2,
            };
            req.SetSerial();
            Log(req.ToString());
            var res = Reader.Write(req);
            Log(res != null ? res.ToString() : "null");
            if (res != null)
            {
                var res2980 = res.Create<X2980ResPackage>();
                /// Block0
                var block0 = res2980[0];

                /// 用户停车卡解包
                var userCard = new UserParkCardBlock2(block0);

                return userCard.IsLocalize;
            }
            else
                return false;
        }
        
        /// <summary>
        /// 取寻车机号
        /// </summary>
        /// <returns></returns>
        public int GetLocalizerNo()
        {
            // Unlike the two checks above, this reads the localizer sector with ReadPurview 0.
            var req = new X2980ReqPackage
            {
                SectorNum = (byte)CarLocalizerSect,
                ReadPurview = 0,
            };
            req.SetSerial();
            Log(req.ToString());
            var res = Reader.Write(req);
            Log(res != null ? res.ToString() : "null");
            // With no reply the result is 0.
            if (res != null)
            {
                var res2980 = res.Create<X2980ResPackage>();
                var block0 = res2980[0];
                var localizerCard = new UserLocalizerCardBlock0(block0);
                Log("寻车机编号"+localizerCard.LocalizerNo);
                return localizerCard.LocalizerNo;
            }
            else
                return 0;
        }



        /// <summary>
        /// Only closes the port and ignores any error from that. The Received handler stays
        /// attached.
        /// </summary>
        public void Dispose()
        {
            if (Reader != null)
            {
                try
                {
                    Reader.Close();
                }
                catch { }
            }
        }
    }
}
