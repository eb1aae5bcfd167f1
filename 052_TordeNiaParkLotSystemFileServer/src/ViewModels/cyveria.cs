/*
 * Drives a parking lot's LED count screens. Fixed screens show each zone's total capacity, and
 * dynamic screens show remaining spaces or today's entries. Screen addresses and totals come from
 * appSettings, read lazily as JSON by the static properties and cached once they hold a node
 * address or a non-empty list. Init paints the totals and seeds the remaining counts; ParkLotResh
 * later recounts the U4F and B1F zones and derives the U1F figure from the Park, RF, U4F and B1F
 * values held at that moment. Every screen write goes through LEDShow, and the *_RemainNumShow
 * setters that drive screens only send when their stored value changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using System.Configuration;
using Newtonsoft.Json;
using TordeNia.ParkLotSystem.BLL;

namespace TordeNia.ParkLotSystem.FileServer.ViewModels
{
    /// <summary>
    /// 项目专用的LED屏显示
    /// </summary>
    public class cyveria
    {
        /// <summary>
        /// 计算与显示是否已经完成
        /// </summary>
        public static bool IsFinally = true;

        /// <summary>
        /// 是否启用本项目功能
        /// 1是;
        /// 0、否。
        /// </summary>
        private static int _Iscyveria = -1;
        /// <summary>
        /// 是否启用本项目功能
        /// 1是;
        /// 0、否。
        /// </summary>
        public static int Iscyveria
        {
            get
            {
                // -1 means the setting has not been read yet. A missing key (ToString on null
                // throws) or non-integer text is swallowed, so the field stays -1 and the config
                // is read again on every access. A configured value below zero is likewise never
                // cached.
                if (_Iscyveria < 0)
                {
                    try
                    {
                        _Iscyveria = Convert.ToInt32(ConfigurationManager.AppSettings["Iscyveria"].ToString());
                    }
                    catch { }
                }
                return _Iscyveria;
            }
        }
        /// <summary>
        /// 本项目交互时间
        /// 单位：秒
        /// </summary>
        private static int _cyveriaIntelval = -1;
        /// <summary>
        /// 本项目交互时间
        /// 单位：秒
        /// </summary>
        public static int cyveriaIntelval
        {
            get
            {
                // Same lazy read as Iscyveria; the value is in seconds and stays -1 while the
                // setting is missing or invalid.
                if (_cyveriaIntelval < 0)
                {
                    try
                    {
                        _cyveriaIntelval = Convert.ToInt32(ConfigurationManager.AppSettings["cyveriaIntelval"].ToString());
                    }
                    catch { }
                }
                return _cyveriaIntelval;
            }
        }

        /// <summary>
        /// 初始化各LED屏的显示
        /// </summary>
        public static void Init()
        {

            // LEDShow catches its own errors, so anything reaching this catch comes from
            // evaluating arguments (such as a null total object) or from the Convert calls below.
            // Such an error silently skips every later seed, which then keeps its -1 start.
            try
            {
                //显示停车场总车位数
                LEDShow(Park_Total.nodeaddr, Park_Total.ledport, Park_Total.total);
                //显示地下人防区总车位数
                LEDShow(RF_Total.nodeaddr, RF_Total.ledport, RF_Total.total);
                //显示地下4层总车位数
                LEDShow(U4F_Total.nodeaddr, U4F_Total.ledport, U4F_Total.total);
                //显示地下1层总车位数
                LEDShow(B1F_Total.nodeaddr, B1F_Total.ledport, B1F_Total.total);
                //显示地面层总车位数
                LEDShow(U1F_Total.nodeaddr, U1F_Total.ledport, U1F_Total.total);

                #region 初始化剩余车位数
                // The Park and RF setters take an occupied count, so 0 stores and shows the full
                // total (for example 500 is shown as 00500). The U4F, B1F and U1F setters take the
                // remaining count itself, so their totals are passed directly. Only the Park, RF
                // and U1F setters send to screens.
                Park_RemainNumShow = 0;
                U4F_RemainNumShow = Convert.ToInt32(U4F_Total.total);
                B1F_RemainNumShow = Convert.ToInt32(B1F_Total.total);
                RF_RemainNumShow = 0;
                U1F_RemainNumShow = Convert.ToInt32(U1F_Total.total); 
                #endregion
            }
            catch { }
        }

        /// <summary>
        /// 显示LED屏
        /// </summary>
        /// <param name="NodeAddr">驱动器地址</param>
        /// <param name="Port">显示屏地址</param>
        /// <param name="total">显示的内容</param>
        public static void LEDShow(string NodeAddr, string Port, string total)
        {
            try
            {
                // Each call is logged before the packet is built, so the log records the attempt
                // even when the send later fails.
                string LogMessage3 = string.Format("驱动屏显示: NodeAddr({0}), Port({1}), total({2})。", NodeAddr, Port, total);
                Log.Info(LogMessage3);
                
                #region 发送
                ReqPackage reqPackageBase;
                X5002ReqPackage reqPackage = new X5002ReqPackage();
                TordeNia.CardSystem.Server.Com.LedPackage ledPackage = new TordeNia.CardSystem.Server.Com.LedPackage();
                // The screen port becomes the address inside the LED packet, while NodeAddr
                // becomes the destination of the outer request. Both must be numeric strings, or
                // Convert throws and the error is only logged.
                ledPackage.SetAddr(Convert.ToInt32(Port));
                ledPackage.Color = (byte)MainWindow.LedColor;
                // Text is padded to five characters with leading zeros, so 37 becomes 00037; text
                // longer than five characters is not shortened.
                ledPackage.Text = total.ToString().PadLeft(5, '0');
                reqPackage.ComData = ledPackage.Pack();
                reqPackageBase = reqPackage;
                // Convert.ToInt16 limits node addresses to -32768..32767, and a larger number
                // throws. A negative one wraps when cast to ushort, so -1 becomes 65535.
                reqPackageBase.DestAddr = (ushort)Convert.ToInt16(NodeAddr);
                TordeNia.CardSystem.Server.Packages.Package resp = reqPackageBase.SyncSend();
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so no caller can tell whether a screen was
                // actually updated.
                Log.Error("驱动屏显示时出现错误: ", ex);
            }
        }

        /// <summary>
        /// 停车场的总车位数
        /// </summary>
        private static cyveria_FixLED _Park_Total = new cyveria_FixLED();
        /// <summary>
        /// 停车场的总车位数
        /// </summary>
        public static cyveria_FixLED Park_Total
        {
            get
            {
                // The setting holds one JSON object with nodeaddr, ledport and total as strings.
                // The field starts as an empty object, so a missing or malformed setting returns
                // an object with null fields rather than null, and the read repeats on each access
                // until nodeaddr is non-blank. A setting of literal null would make the property
                // return null.
                if ( _Park_Total == null || string.IsNullOrWhiteSpace(_Park_Total.nodeaddr))
                {
                    try
                    {
                        //获取Xml的String
                        string appString = ConfigurationManager.AppSettings["Park_Total"].ToString();
                        _Park_Total = JsonConvert.DeserializeObject<cyveria_FixLED>(appString);
                    }
                    catch { }
                }
                return _Park_Total;
            }
        }

        /// <summary>
        /// 地下人防区的总车位数
        /// </summary>
        private static cyveria_FixLED _RF_Total = new cyveria_FixLED();
        /// <summary>
        /// 地下人防区的总车位数
        /// </summary>
        public static cyveria_FixLED RF_Total
        {
            get
            {
                // RF_Total.total is also read by the RF_RemainNumShow setter on every assignment,
                // so this object must be loadable whenever that setter runs.
                if ( _RF_Total == null || string.IsNullOrWhiteSpace(_RF_Total.nodeaddr))
                {
                    try
                    {
                        //获取Xml的String
                        string appString = ConfigurationManager.AppSettings["RF_Total"].ToString();
                        _RF_Total = JsonConvert.DeserializeObject<cyveria_FixLED>(appString);
                    }
                    catch { }
                }
                return _RF_Total;
            }
        }

        /// <summary>
        /// 地下4楼的总车位数
        /// </summary>
        private static cyveria_FixLED _U4F_Total = new cyveria_FixLED();
        /// <summary>
        /// 地下4楼的总车位数
        /// </summary>
        public static cyveria_FixLED U4F_Total
        {
            get
            {
                // U4F_Total, B1F_Total and U1F_Total also seed Init's remaining counts through
                // Convert.ToInt32, so their total must be integer text or empty.
                if ( _U4F_Total == null || string.IsNullOrWhiteSpace(_U4F_Total.nodeaddr))
                {
                    try
                    {
                        //获取Xml的String
                        string appString = ConfigurationManager.AppSettings["U4F_Total"].ToString();
                        _U4F_Total = JsonConvert.DeserializeObject<cyveria_FixLED>(appString);
                    }
                    catch { }
                }
                return _U4F_Total;
            }
        }

        /// <summary>
        /// 地下1楼的总车位数
        /// </summary>
        private static cyveria_FixLED _B1F_Total = new cyveria_FixLED();
        /// <summary>
        /// 地下1楼的总车位数
        /// </summary>
        public static cyveria_FixLED B1F_Total
        {
            get
            {
                if ( _B1F_Total == null || string.IsNullOrWhiteSpace(_B1F_Total.nodeaddr))
                {
                    try
                    {
                        //获取Xml的String
                        string appString = ConfigurationManager.AppSettings["B1F_Total"].ToString();
                        _B1F_Total = JsonConvert.DeserializeObject<cyveria_FixLED>(appString);
                    }
                    catch { }
                }
                return _B1F_Total;
            }
        }

        /// <summary>
        /// 地上1楼的总车位数
        /// </summary>
        private static cyveria_FixLED _U1F_Total = new cyveria_FixLED();
        /// <summary>
        /// 地上1楼的总车位数
        /// </summary>
        public static cyveria_FixLED U1F_Total
        {
            get
            {
                if ( _U1F_Total == null || string.IsNullOrWhiteSpace(_U1F_Total.nodeaddr))
                {
                    try
                    {
                        //获取Xml的String
                        string appString = ConfigurationManager.AppSettings["U1F_Total"].ToString();
                        _U1F_Total = JsonConvert.DeserializeObject<cyveria_FixLED>(appString);
                    }
                    catch { }
                }
                return _U1F_Total;
            }
        }




        /// <summary>
        /// 今日进入的总车辆
        /// </summary>
        private static cyveria_DynamicLED _Today_Total = new cyveria_DynamicLED();
        /// <summary>
        /// 今日进入的总车辆
        /// </summary>
        public static cyveria_DynamicLED Today_Total
        {
            get
            {
                // This screen type carries no total; the number it shows comes only from the
                // argument of Today_TotalShow.
                if (_Today_Total == null || string.IsNullOrWhiteSpace(_Today_Total.nodeaddr))
                {
                    try
                    {
                        //获取Xml的String
                        string appString = ConfigurationManager.AppSettings["Today_Total"].ToString();
                        _Today_Total = JsonConvert.DeserializeObject<cyveria_DynamicLED>(appString);
                    }
                    catch { }
                }
                return _Today_Total;
            }
        }

        /// <summary>
        /// 更新今日进入的总车辆
        /// </summary>
        /// <param name="num"></param>
        public static bool Today_TotalShow(int num)
        {
            try
            {
                // Returns false only if building the arguments throws, for example when
                // Today_Total is null. A failed send is caught inside LEDShow and still yields
                // true. The number is not stored, so every call sends even when the count is
                // unchanged.
                LEDShow(Today_Total.nodeaddr, Today_Total.ledport, num.ToString());
            }
            catch { return false; }
            return true;
        }




        /// <summary>
        /// 停车场的内部剩余车位数：地下4
        /// </summary>
        public static int _U4F_RemainNumShow = -1;
        /// <summary>
        /// 停车场的内部剩余车位数：地下B1
        /// </summary>
        public static int _B1F_RemainNumShow = -1;

        /// <summary>
        /// 刷新界面
        /// </summary>
        public static void ParkLotResh()
        {
            // Each zone's node address and numeric port are passed to CountForNodeIPAndPort, and
            // the result is stored as that zone's remaining count. The U4F and B1F setters store
            // without sending, so only the derived U1F figure can reach a screen here. The Park
            // and RF values are used as they stand.
            cyveria.IsFinally = false;

            //刷新地下四层
            U4F_RemainNumShow = PLS_ParkLotStatus.Instance().CountForNodeIPAndPort(U4F_RemainNum.nodeaddr,Convert.ToInt32(U4F_RemainNum.ledport),0);
            //刷新地下B1
            B1F_RemainNumShow = PLS_ParkLotStatus.Instance().CountForNodeIPAndPort(B1F_RemainNum.nodeaddr,Convert.ToInt32(B1F_RemainNum.ledport), 0);
            //刷新地上1层
            U1F_RemainNumCalc();

            cyveria.IsFinally = true;
        }
        /// <summary>
        /// 停车场的内部剩余车位数：地下四层
        /// </summary>
        public static int U4F_RemainNumShow
        {
            get { return _U4F_RemainNumShow; }
            set
            {
                // Stores only: unlike the Park, RF and U1F setters, it never writes to a screen.
                // The U4F number therefore affects displays only through U1F_RemainNumCalc.
                if (!_U4F_RemainNumShow.Equals(value))
                {
                    _U4F_RemainNumShow = value;
                }
            }
        }
        /// <summary>
        /// 停车场的内部剩余车位数：地下B1
        /// </summary>
        public static int B1F_RemainNumShow
        {
            get { return _B1F_RemainNumShow; }
            set
            {
                // Follows the same store-only rule as U4F_RemainNumShow.
                if (!_B1F_RemainNumShow.Equals(value))
                {
                    _B1F_RemainNumShow = value;
                }
            }
        }
        
        /// <summary>
        /// 地下4楼的剩余车位数
        /// </summary>
        private static cyveria_DynamicLED _U4F_RemainNum = new cyveria_DynamicLED();
        /// <summary>
        /// 地下4楼的剩余车位数
        /// </summary>
        public static cyveria_DynamicLED U4F_RemainNum
        {
            get
            {
                // ParkLotResh passes this entry's nodeaddr and ledport to the status count, so
                // ledport must parse as an integer or the recount throws.
                if ( _U4F_RemainNum == null || string.IsNullOrWhiteSpace(_U4F_RemainNum.nodeaddr))
                {
                    try
                    {
                        //获取Xml的String
                        string appString = ConfigurationManager.AppSettings["U4F_RemainNum"].ToString();
                        _U4F_RemainNum = JsonConvert.DeserializeObject<cyveria_DynamicLED>(appString);
                    }
                    catch { }
                }
                return _U4F_RemainNum;
            }
        }

        /// <summary>
        /// 地下1楼的剩余车位数
        /// </summary>
        private static cyveria_DynamicLED _B1F_RemainNum = new cyveria_DynamicLED();
        /// <summary>
        /// 地下1楼的剩余车位数
        /// </summary>
        public static cyveria_DynamicLED B1F_RemainNum
        {
            get
            {
                if ( _B1F_RemainNum == null || string.IsNullOrWhiteSpace(_B1F_RemainNum.nodeaddr))
                {
                    try
                    {
                        //获取Xml的String
                        string appString = ConfigurationManager.AppSettings["B1F_RemainNum"].ToString();
                        _B1F_RemainNum = JsonConvert.DeserializeObject<cyveria_DynamicLED>(appString);
                    }
                    catch { }
                }
                return _B1F_RemainNum;
            }
        }
        /// <summary>
        /// 地下人防区内的剩余车位数
        /// </summary>
        private static IList<cyveria_DynamicLED> _RF_RemainNum = new List<cyveria_DynamicLED>();
        /// <summary>
        /// 地下人防区内的剩余车位数
        /// </summary>
        public static IList<cyveria_DynamicLED> RF_RemainNum
        {
            get
            {
                // The setting lists one or more JSON objects separated by commas, without
                // brackets, and they are wrapped here: {..},{..} becomes [{..},{..}]. A missing
                // setting or failed parse leaves the list empty, so the read repeats on each
                // access and the RF setter sends to no screen.
                if (_RF_RemainNum == null || _RF_RemainNum.Count < 1)
                {
                    try
                    {
                        //获取Xml的String
                        string appString = "[" + ConfigurationManager.AppSettings["RF_RemainNum"].ToString() + "]";
                        _RF_RemainNum = JsonConvert.DeserializeObject<IList<cyveria_DynamicLED>>(appString);
                    }
                    catch (Exception)
                    { }
                }
                return _RF_RemainNum;
            }
        }
        /// <summary>
        /// 显示剩余车位数
        /// </summary>
        public static int _RF_RemainNumShow = -1;
        /// <summary>
        /// 停车场显示的剩余车位数
        /// </summary>
        public static int RF_RemainNumShow
        {
            get { return _RF_RemainNumShow; }
            set
            {
                // The value is the occupied count; the stored and displayed number is the RF total
                // minus it, so a total of 80 with 30 occupied gives 50. The getter returns that
                // remainder, so assigning the getter's result back would subtract a second time.
                int remaining = Convert.ToInt32(cyveria.RF_Total.total) - value;
                // Screens are written only when the remainder changes. The -1 start makes the
                // first real value always count as a change.
                if (!_RF_RemainNumShow.Equals(remaining))
                {
                    _RF_RemainNumShow = remaining;
                    foreach (cyveria_DynamicLED item in RF_RemainNum)
                    {
                        LEDShow(item.nodeaddr, item.ledport, remaining.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 地上1楼的剩余车位数
        /// </summary>
        private static IList<cyveria_DynamicLED> _U1F_RemainNum = new List<cyveria_DynamicLED>();
        /// <summary>
        /// 地上1楼的剩余车位数
        /// </summary>
        public static IList<cyveria_DynamicLED> U1F_RemainNum
        {
            get
            {
                // Uses the same bracket-wrapped comma list as RF_RemainNum, read from the
                // U1F_RemainNum setting.
                if (_U1F_RemainNum == null || _U1F_RemainNum.Count < 1)
                {
                    try
                    {
                        //获取Xml的String
                        string appString = "[" + ConfigurationManager.AppSettings["U1F_RemainNum"].ToString() + "]";
                        _U1F_RemainNum = JsonConvert.DeserializeObject<IList<cyveria_DynamicLED>>(appString);
                    }
                    catch (Exception)
                    { }
                }
                return _U1F_RemainNum;
            }
        }
        /// <summary>
        /// 显示剩余车位数
        /// </summary>
        public static int _U1F_RemainNumShow = -1;
        /// <summary>
        /// 停车场显示的剩余车位数
        /// </summary>
        public static int U1F_RemainNumShow
        {
            get { return _U1F_RemainNumShow; }
            set
            {
                // Unlike Park and RF, the value is already the remaining count. It is shown
                // unchanged on every U1F screen whenever it differs from the stored one.
                if (!_U1F_RemainNumShow.Equals(value))
                {
                    _U1F_RemainNumShow = value;
                    foreach (cyveria_DynamicLED item in U1F_RemainNum)
                    {
                        LEDShow(item.nodeaddr, item.ledport, value.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// 计算地面的剩余车辆数量
        /// </summary>
        public static void U1F_RemainNumCalc() {
            // U1F spaces are what is left of the park-wide remainder after the other zones. With
            // Park 380, RF 50, U4F 100 and B1F 80 remaining, U1F gets 380 - 50 - 100 - 80 = 150.
            // The result depends on the Park and RF values having been set beforehand, for example
            // by Init.
            U1F_RemainNumShow = cyveria.Park_RemainNumShow - cyveria.RF_RemainNumShow - cyveria.U4F_RemainNumShow - cyveria.B1F_RemainNumShow;
            // The log reads U1F_RemainNumShow after the assignment. It equals the computed
            // difference, because the setter always ends up holding the assigned value.
            string LogMessage = string.Format("地面计算结果: U1F_RemainNumShow({0}) = Park_RemainNumShow({1}) - RF_RemainNumShow({2}) - U4F_RemainNumShow({3}) - B1F_RemainNumShow({4})",
                                                U1F_RemainNumShow, Park_RemainNumShow, RF_RemainNumShow, U4F_RemainNumShow, B1F_RemainNumShow);
            Log.Info(LogMessage);
        }




        /// <summary>
        /// 停车场的内部剩余车位数
        /// </summary>
        private static IList<cyveria_DynamicLED> _Park_RemainNum = new List<cyveria_DynamicLED>();
        /// <summary>
        /// 停车场的内部剩余车位数
        /// </summary>
        public static IList<cyveria_DynamicLED> Park_RemainNum
        {
            get
            {
                // Uses the same bracket-wrapped comma list as RF_RemainNum; every entry receives
                // the same park-wide remainder.
                if (_Park_RemainNum == null || _Park_RemainNum.Count < 1)
                {
                    try
                    {
                        //获取Xml的String
                        string appString = "[" + ConfigurationManager.AppSettings["Park_RemainNum"].ToString() + "]";
                        _Park_RemainNum = JsonConvert.DeserializeObject<IList<cyveria_DynamicLED>>(appString);
                    }
                    catch (Exception)
                    { }
                }
                return _Park_RemainNum;
            }
        }
        /// <summary>
        /// 显示剩余车位数
        /// </summary>
        public static int _Park_RemainNumShow = -1;
        /// <summary>
        /// 停车场的内部剩余车位数
        /// </summary>
        public static int Park_RemainNumShow
        {
            get { return _Park_RemainNumShow; }
            set
            {
                // With a Park total of 500 and a value of 120, the setter stores 380 and shows
                // 00380 on each Park_RemainNum screen. Convert.ToInt32 of a null total gives 0,
                // while non-numeric text throws out of the setter to its caller.
                int remaining = Convert.ToInt32(Park_Total.total) - value;
                if (!_Park_RemainNumShow.Equals(remaining))
                {
                    _Park_RemainNumShow = remaining;
                    foreach (cyveria_DynamicLED item in Park_RemainNum)
                    {
                        LEDShow(item.nodeaddr, item.ledport, remaining.ToString());
                    }
                }
            }
        }
    }
}
