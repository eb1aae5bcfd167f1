/*
 * Acts as the elevator-control monitor's data service: it builds the device list from the relay,
 * controller and node tables, turns card, QR-code and guest events from controller packages into
 * remote floor commands, and writes every outcome to Elev_IORecord. An event enters through Log or
 * OpenFloorRight. It is validated, resolved to grant details and relay numbers, and then sent
 * through the six-argument ControlElev. That method picks the X2403, X2400 or X2500 package from
 * the ElevEnableHxjl setting and the device type. Config flags are cached in static fields shared
 * by all instances, while locations and open modes are cached per instance. Every query opens its
 * own connection from the string passed to the constructor.
 */
using MELTERIA.BLL;
using MELTERIA.Unity.Common;
using ALROREN.AC.BLL;
using ALROREN.AC.Monitor.Interface;
using ALROREN.AC.Monitor.Models;
using ALROREN.AC.Services.Packages;
using ALROREN.AM.Monitor.Services;
using TordeNia.Common;
using TordeNia.Common.Data;
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using VW_CardInfoAll = MELTERIA.Entity.VW_CardInfoAll;
using VW_Elev_ControllerAndNode = ALROREN.AC.Entity.VW_Elev_ControllerAndNode;

namespace ALROREN.AC.Monitor.Services
{
    public class DefaultDataService : Interface.IDataService
    {
        /// <summary>
        /// Read from AppSettings on every access, not cached; a missing or empty value gives "1".
        /// ControlElev uses it as the floor to light before granting keys when ctrlType is 10.
        /// </summary>
        public static string FirstFloorNo
        {
            get
            {
                var firstFloorNo = ConfigurationManager.AppSettings["FirstFloorNo"];

                if (string.IsNullOrEmpty(firstFloorNo))
                {
                    firstFloorNo = "1";
                }

                return firstFloorNo;
            }
        }

        /// <summary>
        /// Zero means not loaded yet. After the first read the value is always positive, because a
        /// failed parse or a non-positive setting becomes 5, so the config is read only once per
        /// process.
        /// </summary>
        private static int _elevOpenTime = 0;
        public static int ElevOpenTime
        {
            get
            {
                if (_elevOpenTime == 0)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ElevOpenTime"]))
                            _elevOpenTime = int.Parse(ConfigurationManager.AppSettings["ElevOpenTime"]);
                    }
                    catch (Exception) { }

                    if (_elevOpenTime <= 0)
                        _elevOpenTime = 5;
                }

                return _elevOpenTime;
            }
        }

        /// <summary>
        /// Cached after the first read for the whole process. Only the exact string "1" turns it
        /// on; a missing key compares as false.
        /// </summary>
        private static bool? _reverseQRCardID = null;
        public static bool ReverseQRCardID
        {
            get 
            {
                if (_reverseQRCardID == null)
                {
                    try
                    {
                        _reverseQRCardID = ConfigurationManager.AppSettings["ReverseQRCardID"] == "1";
                    }
                    catch (Exception)
                    {
                        _reverseQRCardID = false;
                    }
                }
                
                return _reverseQRCardID.Value;
            }
        }
        
        /// <summary>
        /// The false value is stored before the lookup, so an exception or a missing Sys_InfoSet
        /// row leaves the flag false. It is never re-read, so changing the setting needs a restart.
        /// Only the exact lowercase "true" enables it.
        /// </summary>
        private static bool? _enableDalretorQrcode = null;
        public static bool EnableDalretorQrcode
        {
            get
            {
                if (_enableDalretorQrcode == null)
                {
                    _enableDalretorQrcode = false;
                    try
                    {
                        var item = Sys_InfoSet.Instance().GetModelByItemName("Elev", "ElevEnableDalretorQrcode");
                        if (item != null && "true".Equals(item.ItemValue))
                        {
                            _enableDalretorQrcode = true;
                        }
                    }
                    catch
                    { }
                }
                return _enableDalretorQrcode.Value;
            }
        }

        /// <summary>
        /// Each relay row becomes one device, so a controller with several relays shows up once per
        /// relay. The query returns NodeAddress 0 when the controller has no MainCtrlNo, and
        /// CreateDevice relies on that to decide how to build the address.
        /// </summary>
        public IEnumerable<ElevDevice> CreateDevices()
        {
            var devices = new List<ElevDevice>();

            // The join keeps only nodes with ModuleID=2. Because of the LEFT JOIN, controllers
            // without such a node are still listed.
            var sql = @"select  C.ControllerNo,A.AutoID ,A.RelayNo,A.FloorNo,
                    (case when len(isnull(C.MainCtrlNo,''))=0 then 0 else N.[Address] end) NodeAddress,
                    C.[Address] [Address],C.CellID
                FROM Elev_Relay A
                INNER JOIN Elev_Controller C on  A.ControllerNo=C.ControllerNo
                LEFT JOIN (SELECT * FROM Pub_Node WHERE ModuleID=2) N on C.MainCtrlNo=N.NodeNo";

            using (var connection = new SqlConnection(_conn))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var device = CreateDevice(reader);
                            if (device != null)
                                devices.Add(device);
                        }
                    }
                }
            }

            return devices;
        }
        /// <summary>
        /// The casts require the SQL types to match exactly: ControllerNo a string, RelayNo,
        /// Address and CellID smallint, and NodeAddress int. Otherwise an InvalidCastException ends
        /// CreateDevices.
        /// </summary>
        private ElevDevice CreateDevice(SqlDataReader reader)
        {
            var device = new ElevDevice();
            device.ControllerNo = (string)reader["ControllerNo"];
            device.RelayNo = (short)reader["RelayNo"];
            var nodeAddress = (int)reader["NodeAddress"];
            var address = (short)reader["Address"];
            // A direct controller keeps its own address. Under a node, the low nibble of Address
            // is shifted into the upper bytes. For example, nodeAddress 3 and address 0x25 give
            // 5<<4=80, 80*256=20480, and 20480+3=20483.
            device.Addr = nodeAddress == 0 ? address : (nodeAddress + ((address & 0x0F) << 4) * 256);
            string location = string.Empty;
            if (reader["CellID"] != DBNull.Value)
            {
                device.CellID = (short)reader["CellID"];
                // TryGetValue sets location to null when the CellID has no entry, so Location is
                // empty only when CellID is DBNull and null when the cell is unknown.
                this.Locations.TryGetValue(device.CellID, out location);
            }
            device.Location = location;

            return device;
        }

        /// <summary>
        /// Loaded lazily on first use and kept for the life of this instance. Later changes to the
        /// cell view are not seen until a new service is created.
        /// </summary>
        private IDictionary<int, string> _locations = null;
        private IDictionary<int, string> Locations
        {
            get
            {
                if (_locations == null)
                {
                    // Maps each CellID to "UpTown-Building-Cells". The Name column is selected but
                    // never used.
                    var sql = @"select CellID ID,Cells Name,UpTown+'-'+Building+'-'+ Cells [Path] from VW_HR_Cell order by ID";
                    using (var dbContext = new DbContext(_conn))
                    {
                        var locations = dbContext.Query(sql);
                        // ToDictionary throws on a duplicate ID, and the exception reaches
                        // CreateDevices.
                        _locations = locations.ToDictionary<dynamic, int, string>(i => (int)i.ID, i => (string)i.Path);
                    }
                }
                return _locations;
            }
        }

        /// <summary>
        /// The connection string is stored as given and used by every query in this class,
        /// including the lazy caches.
        /// </summary>
        public DefaultDataService(string conn)
        {
            _conn = conn;
        }

        private string _conn;

        /// <summary>
        /// Opens a new connection per call and adds the caller's parameters unchanged. The
        /// SqlParameter objects are attached to this command, so they must not be reused in another
        /// call.
        /// </summary>
        private void Execute(string sql, params SqlParameter[] parameters)
        {
            using (var connection = new SqlConnection(_conn))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.Parameters.AddRange(parameters);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal in the where
        /// strings built below. For example, O'B becomes O''B; null stays null.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Delegates to Elev_Relay to turn a comma-separated floor list into relay numbers for the
        /// controller. It also reports through multiFloors whether several floors are involved,
        /// which callers use to choose ctrlType 1 or 2.
        /// </summary>
        private string GetRelayNo(VW_Elev_ControllerAndNode entity, string FloorNo, out bool multiFloors)
        {
            return Elev_Relay.Instance().GetRelayNoByFloorNo(entity.ControllerNo, FloorNo, out multiFloors);
        }

        /// <summary>
        /// 电梯时间校准
        /// </summary>
        /// <param name="entity"></param>
        public static void SetDateTime(VW_Elev_ControllerAndNode entity)
        {
            // Sends the server's current local time to the controller addressed by node and
            // controller address. Every exception, from building or sending, is swallowed, so the
            // caller never learns whether the sync worked.
            try
            {
                X1201ReqPackage reqPack = new X1201ReqPackage();
                reqPack.DestAddr = reqPack.SetAddr(entity.NodeAddress, entity.Address);
                DateTime now = DateTime.Now;
                reqPack.Time = now;

                try
                {
                    reqPack.SyncSend();
                }
                catch
                { }
            }
            catch
            { }
        }

        /// <summary>
        /// An X2282 package with Length 24 and bit 0 of ControllerState set, or with AlarmState
        /// 0x20, triggers a clock sync instead of a record. QR-type events go through card
        /// validation and remote control, which writes the record itself. All other events are
        /// recorded directly.
        /// </summary>
        public void Log(ElevDevice device, X2282ResPackage package)
        {
            //时间校准标志  或  协议状态为异常开门报告
            if ((package.Length == 24 && (package.ControllerState & 0x01) == 0x01) ||
                            package.AlarmState == 0x20)
            {
                // The sync is skipped for unknown controllers and for those with a non-positive
                // Address.
                var entity = Elev_Controller.Instance().GetControllerAndNode(device.ControllerNo);
                if (entity != null && entity.Address > 0)
                {
                    SetDateTime(entity);
                }
            }
            else
            {
                // Material 7, or material 2 with open mode 34 while the bootstrapper is in online
                // mode, is treated as a QR code here.
                string cardId = package.CardID;
                int cardMaterial = package.CardMaterial;
                int openMode = package.OpenMode;
                bool isGuest = false;
                //冠林二维码或离线用户、离线访客二维码
                if (cardMaterial == 7 || (cardMaterial == 2 && openMode == 34 && DefaultBootstrapper.IsOnlineMode))
                {
                    // When enabled, the raw code is reordered by SortTheQRCode before validation,
                    // so the stored card id is the reordered one.
                    if (ReverseQRCardID)
                    {
                        cardId = Pub_CardInfo.SortTheQRCode(cardId);
                    }

                    // Open mode 35 is set before validation. OpenFloorRight and ControlElev
                    // overwrite it with 2, 22 or 23 on failure, so 35 stays in the record only on
                    // success or on a grant-level failure that does not change it.
                    openMode = 35;

                    // Relay 0 and device type 0 are passed, so this path always records relay 0
                    // and uses the original board protocol unless the Hxjl setting is on.
                    OpenFloorRight(ref cardId, cardMaterial, ref openMode, out isGuest, device.ControllerNo, device.RelayNo, 0, 0);
                }
                else
                {
                    // A card material of 0 stores an empty card id; the controller's UpdateTime is
                    // used as the event time, not the server clock.
                    AddIORecord(device.ControllerNo, device.RelayNo, cardMaterial == 0 ? string.Empty : cardId, cardMaterial, package.UpdateTime, openMode, false, 0, 0);
                }
            }
        }

        /// <summary>
        /// Unlike the X2282 overload, this one stamps records with the server time and ends by
        /// writing a monitor notice for certain open modes.
        /// </summary>
        public void Log(ElevDevice device, X24F2ResPackage package)
        {
            string cardId = package.CardID;
            int cardMaterial = package.CardMaterial;
            int openMode = package.OpenMode;
            bool isGuest = false;
            // Materials 7 and 1 both go down the QR path here.
            if (cardMaterial == 7 || cardMaterial == 1)//冠林二维码
            {
                // With the QR setting on, the code is first tried as a structured QR code. Only
                // result 2, meaning it is not that format, falls through to normal card
                // validation.
                if (EnableDalretorQrcode)
                {
                    var qrcodeResult = OpenFloorRight4DalretorQrcode(device.ControllerNo, cardId, cardMaterial, ref openMode);
                    // For result 0 or 1 the record stores an empty card id with whatever openMode
                    // the QR handler set, and the method returns early, so no notice is written
                    // for these events.
                    if (qrcodeResult != 2)//返回2表示不是冠林二维码，要按照普通二维码继续处理
                    {
                        AddIORecord(device.ControllerNo, device.RelayNo, string.Empty, cardMaterial, DateTime.Now, openMode, false, 0, 0);
                        return;
                    }
                }

                // Same reordering as in the X2282 overload, applied only after the structured-QR
                // attempt has been ruled out.
                if (ReverseQRCardID)
                {
                    cardId = Pub_CardInfo.SortTheQRCode(cardId);
                }

                // openMode is passed by ref, so the notice switch below sees the value produced by
                // validation and control, not the one in the package.
                OpenFloorRight(ref cardId, cardMaterial, ref openMode, out isGuest, device.ControllerNo, device.RelayNo, 0, 0);
            }
            else
            {
                AddIORecord(device.ControllerNo, device.RelayNo, cardMaterial == 0 ? string.Empty : cardId, cardMaterial, DateTime.Now, openMode, false, 0, 0);
            }

            // 入廲应用业务逻辑中，通知客户端添加消防状态通知
            string desc = string.Empty;
            // desc stays null when the device's OpenModes has no entry for this mode, and the
            // notice then ends with an empty description.
            device.OpenModes.TryGetValue(openMode, out desc);
            // Only the listed modes produce a Control notice. For example, mode 22, which
            // ControlElev sets for an expired card, is one of them, while 35 (success) and 23 are
            // not.
            switch (openMode)
            {
                case 5:
                case 6:
                case 20:
                case 22:
                case 25:
                case 31:
                case 32:
                case 33:
                case 34:
                    {
                        // Formats as "<Location> <ControllerNo>-<RelayNo>:<desc>", with a blank
                        // device number in the notice row.
                        string info = string.Format("{0}:{1}", device.Location + " " + device.ControllerNo + "-" + device.RelayNo, desc);
                        WriteNotice(string.Empty, info, NoticeType.Control);
                    }
                    break;
            }

        }

        #region
        /// <summary>
        /// 海康相机点亮和使能电梯
        /// </summary>
        /// <param name="floorNo"></param>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public bool HkShowLightAndEnable(string floorNo, string controllerNo, int openType)
        {
            // Lights one floor and enables a different, public floor in a single X2403 command. An
            // unknown controller throws before the try block; every later failure, including a
            // non-zero reply status, is logged and turned into a false return.
            Logger.Info(string.Format("AC------海康相机点亮和使能电梯:floorNo:{0},controllerNo:{1},openType:{2}", floorNo, controllerNo, openType));

            var pack = new Package();
            var entity = Elev_Controller.Instance().GetControllerAndNode(controllerNo);
            // This throw is outside the try, so callers must handle it themselves; every other
            // error returns false.
            if (entity == null) throw new Exception(string.Format("{0}该控制机不存在！", controllerNo));

            try
            {
                string activeLayerFloorNo = "";
                //点亮楼层地上地下乱序数值转换位数值
                int min = Pub_UptownStruct.GetMinObject(entity.CellID);//小区楼栋地下编号时的最小楼层
                // When the building has basements (negative min), signed floor numbers are mapped
                // to a 1-based sequence. With min=-2, floor -2 becomes 1 and -1 becomes 2 through
                // -min+1, while 1 becomes 3 and 3 becomes 5 through -min. OpenFloors and the relay
                // lookup use this sequence.
                if (min != 0 && min < 0)
                {
                    if (Convert.ToInt32(floorNo) < 0)
                    {
                        floorNo = (Convert.ToInt32(floorNo) - min + 1).ToString();
                    }
                    else
                    {
                        floorNo = (Convert.ToInt32(floorNo) - min).ToString();
                    }
                }

                //需要找出没有开放的楼层作为公共楼层
                var floorNoStr = "";
                // The first open floor that differs from the requested one becomes the public
                // floor. The comparison uses the converted number, so OpenFloors must hold
                // sequence numbers; with OpenFloors "3,4" and floor 3, the public floor is 4.
                var TemporaryOpenFloor = entity.OpenFloors.Split(',');
                foreach (var item in TemporaryOpenFloor)
                {
                    if (item != floorNo)
                    {
                        floorNoStr = item;
                        break;
                    }
                }

                // Fails when OpenFloors holds nothing but the requested floor.
                if (string.IsNullOrWhiteSpace(floorNoStr))
                    throw new Exception("获取公共楼层失败！");

                // Reverses the mapping so the ActiveLayer lookup gets the signed floor. With
                // min=-2, sequence 5 is above 2 and becomes 5-2=3, while sequence 2 becomes
                // 2-2-1=-1.
                if (min != 0 && min < 0)
                {
                    if (Convert.ToInt32(floorNoStr) > Math.Abs(min))
                    {
                        activeLayerFloorNo = (Convert.ToInt32(floorNoStr) + min).ToString();
                    }
                    else
                    {
                        activeLayerFloorNo = (Convert.ToInt32(floorNoStr) + min - 1).ToString();
                    }
                }
                else
                {
                    activeLayerFloorNo = floorNoStr;
                }

                // The lit floor's relay number is made 0-based for FloorNumber; the enable relay
                // stays 1-based inside the FloorNo string. Convert.ToInt32 throws if GetRelayNo
                // returns a list rather than a single number.
                var showLightRelayNo = Convert.ToInt32(GetRelayNo(entity, floorNo, out bool showMultiFloors)) - 1;
                var enableRelayNo = GetRelayNo(entity, floorNoStr, out bool enableMultiFloors);
                Logger.Info(string.Format("showLightRelayNo:{0},enableRelayNo:{1}", showLightRelayNo, enableRelayNo));

                var reqPack = new X2403ReqPackage();
                reqPack.DestAddr = reqPack.SetAddr(entity.NodeAddress, entity.Address);
                reqPack.Command = 0x2403;
                reqPack.CtrlType = 0x03;
                reqPack.FloorNumber = showLightRelayNo; //达蒙中央服务器的继电器编号从0开始，智能终端的继电器从1开始
                // FloorNo is "<enable relay>&<active layers>", with the layers taken from
                // Elev_ActiveLayer for grant 0 and operation type 3.
                reqPack.FloorNo = $"{enableRelayNo}&{GetActiveLayerNo(entity, activeLayerFloorNo, 0, 3)}";
                reqPack.FrontAndBackLimits = openType;
                // SyncSend blocks until the reply arrives. The reply's Status must be 0 for the
                // call to count as a success.
                pack = reqPack.SyncSend();

                Logger.Info(string.Format("海康相机点亮和使能电梯----------------------showLightRelayNo：{0}，enableRelayNo：{1}，enableActiveLayer：{2},GetActiveLayerNo:{3}",
                    showLightRelayNo, enableRelayNo, activeLayerFloorNo, GetActiveLayerNo(entity, activeLayerFloorNo, 0, 3)));

                // A null or non-zero reply is turned into an exception so that the single catch
                // below logs it and returns false.
                if (pack == null || pack.Status != 0)
                {
                    throw new Exception(string.Format("远程控制命令下发失败！"));
                }
            }
            catch (Exception ex)
            {
                Logger.Error("海康相机点亮和使能电梯失败" + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Joins the ActiveLayer values of the matching Elev_ActiveLayer rows with commas, in
        /// FloorNumber order. For example, floors "3,5" with layers 2 and 3 give "2,3"; no rows
        /// give an empty string.
        /// </summary>
        private string GetActiveLayerNo(VW_Elev_ControllerAndNode entity, string floorNo, int grantId, int operType)
        {
            string activeLayer = string.Empty;
            int pageCount = 0;
            // floorNo is inserted unquoted into IN (...), so it must be a comma-separated list of
            // numbers. Only ControllerNo is quote-escaped.
            var activeLayerList = Elev_ActiveLayer.Instance().GetList(int.MaxValue, 1, $" where ControllerNo='{EscapeSql(entity.ControllerNo)}' and CellId = {entity.CellID} and GrantId = {grantId} and FloorNumber in ({floorNo}) and OperatType = {operType}", "order by FloorNumber", ref pageCount);
            if (activeLayerList != null && activeLayerList.Count > 0)
            {
                foreach (MELTERIA.Entity.Elev_ActiveLayer item in activeLayerList)
                {
                    if (!string.IsNullOrWhiteSpace(activeLayer))
                    {
                        activeLayer += ",";
                    }
                    activeLayer += item.ActiveLayer;
                }
            }
            return activeLayer;
        }
        #endregion

        #region 二维码呼梯

        /// <summary>
        /// 启用二维码配置时的呼梯处理
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="qrcode"></param>
        /// <param name="cardMaterial"></param>
        /// <param name="openMode"></param>
        /// <returns>返回2表示本楼控无此楼栋，按普通二维码处理，其它都退出</returns>
        public int OpenFloorRight4DalretorQrcode(string controllerNo, string qrcode, int cardMaterial, ref int openMode)
        {
            // Return contract: 0 means handled but failed, 1 means floors opened, 2 means the text
            // is not in this QR format and the caller should fall back. openMode is set as a side
            // effect in each branch.
            int flag = 0;
            //绑定的楼层
            string grantFloors = string.Empty;

            DalretorQrcodeInfo qrinfo = null;
            try
            {
                // Only a CAException with Code 500 is read as "not this format". Other parse
                // errors are logged and return 0, so the caller records a failure instead of
                // trying normal validation.
                qrinfo = DalretorQrcodeInfo.Parse(qrcode);
            }
            catch (CAException caex)
            {
                // Any other CAException code is logged with the raw code and returns 0.
                if (caex.Code == 500)
                {//证明不是冠林二维码
                    flag = 2;
                }
                else
                {
                    Logger.Error(string.Format("{0}: {1}", caex.Message, qrcode));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("无法解析冠林二维码：{0}", qrcode), ex);
            }

            // A null qrinfo always means a parse failure, so flag is 2 or 0 here and never 1.
            if (qrinfo == null)
                return flag;

            {
                //检查二维码是否已经过使用的时间范围
                if (DateTime.Now < qrinfo.BeginTime)
                {
                    // Both bounds of the time window are checked against the server clock and use
                    // open mode 21; BeginTime and ExpireTime themselves are outside the window.
                    openMode = 21;//二维码没有到使用时间
                    Logger.Error(string.Format("冠林二维码呼梯失败：{0}，未到二维码使用的开始时间：{1}", qrcode, qrinfo.BeginTime.ToString("yyyy-MM-dd HH:mm:ss")));
                    return flag;
                }
                // An expired code is rejected the same way, with open mode 21 and return value 0.
                if (DateTime.Now > qrinfo.ExpireTime)
                {
                    openMode = 21;//二维码已过期
                    Logger.Error(string.Format("冠林二维码呼梯失败：{0}，二维码已过期：{1}", qrcode, qrinfo.ExpireTime.ToString("yyyy-MM-dd HH:mm:ss")));
                    return flag;
                }

                try
                {
                    int pageCount = 0;
                    // Only the first matching controller is used, and its CellID selects which
                    // building's floors count.
                    var controllers = Elev_Controller.Instance().GetListVW(10, 1, $"where ControllerNo='{EscapeSql(controllerNo)}'", string.Empty, ref pageCount);
                    if (controllers == null || controllers.Count == 0)
                    {
                        openMode = 0;
                        Logger.Error(string.Format("冠林二维码呼梯失败：{0}，【{1}】控制器未在系统中部署", qrcode, controllerNo));
                        return flag;
                    }

                    //楼层结构表
                    string floorWhere = string.Empty;
                    var bll = new TordeNia.CardSystem.Role.BLL.Pub_UptownStruct();

                    // Builds one OR clause per room in the code, matching community, building and
                    // floor codes against the building structure. For example, two rooms give
                    // "(...) or (...)".
                    foreach (var room in qrinfo.Rooms)
                    {
                        if (floorWhere != string.Empty)
                            floorWhere += " or ";
                        floorWhere += $"(UptownCode='{EscapeSql(room.CommunityNo)}' and BuildingCode='{EscapeSql(room.BuildingID)}' and FloorCode='{EscapeSql(room.FloorNo)}')";
                    }
                    // The floors found may belong to several buildings; the loop below keeps only
                    // those whose BuildID equals the controller's cell.
                    var floors = bll.GetFloorList("where " + floorWhere);


                    if (floors == null || floors.Count == 0)
                    {
                        openMode = 23;
                        Logger.Error(string.Format("冠林二维码呼梯失败：{0}，楼层信息未部署：{1}。请在楼宇结构的小区、楼栋和楼层的【名称编码】中设置冠林二维码的小区编号、楼栋号和楼层号", qrcode, qrinfo));
                        return flag;
                    }

                    //获取楼层操作权限
                    foreach (var floor in floors)
                    {
                        // Floors of other buildings are skipped, and the ModuleID of each
                        // remaining floor is added to the comma-separated floor list passed to
                        // GetRelayNo.
                        if (floor.BuildID != controllers[0].CellID)
                            continue;

                        if (!string.IsNullOrEmpty(grantFloors))
                            grantFloors += ",";
                        grantFloors += floor.ModuleID;
                    }

                    bool multiFloors;
                    // GetRelayNo also reports whether several floors are involved, which picks
                    // ctrlType 2 over 1 below.
                    string relayNoList = GetRelayNo(controllers[0], grantFloors, out multiFloors);

                    // Grant 0 and device type 0 are used, so the command follows the Hxjl or
                    // original-board path. Success sets open mode 35 and returns 1.
                    if (ControlElev(controllers[0], relayNoList, (byte)(multiFloors ? 2 : 1), 0, 0, 0))
                    {
                        openMode = 35;
                        flag = 1;
                    }
                    else
                    {
                        Logger.Error(string.Format("冠林二维码呼梯失败：{0},【{1}】控制器无法控制电梯", qrcode, controllerNo));
                    }

                }
                catch (Exception ex)
                {
                    openMode = 0;//呼梯出现错误
                    Logger.Error(string.Format("冠林二维码呼梯时出现错误：{0},{1}：", qrcode, controllerNo), ex);
                }
            }

            return flag;
        }
        #endregion

        /// <summary>
        /// Opens floors from a controller number and grant id instead of a card. Except for the two
        /// early exits, an Elev_IORecord row is always written, whether control succeeds or throws.
        /// </summary>
        public bool OpenFloorRight(string controllerNo, string cardId, int cardMaterial, int openMode, bool isGuest, int grantId, ref string floorNo, int deviceType, int floorSelectorAddr)
        {
            bool ret = false;
            string relayList = null;
            // An empty controller number throws before any record is written.
            if (string.IsNullOrEmpty(controllerNo))
            {
                throw new Exception("梯控控制器编号为空");
            }
            // A negative grant id is rejected with a log entry, returns false and writes no
            // record.
            if (grantId < 0)
            {
                Logger.Error(string.Format("权限不存在，无法访问楼层：{0},{1}。", cardId, controllerNo));
                return false;
            }

            try
            {
                var controller = Elev_Controller.Instance().GetControllerAndNode(controllerNo);


                //取得【指定楼层】
                if (grantId > 0)
                {
                    // Only the first Elev_GrantD row for this grant and controller is used for its
                    // GrantFloors.
                    var sql = $"where GrantID={grantId} and ControllerNo='{EscapeSql(controllerNo)}'";
                    int pageCount = 0;
                    var elevGrantD = Elev_GrantD.Instance().GetList(int.MaxValue, 1, sql, "", ref pageCount);
                    if (elevGrantD == null || elevGrantD.Count == 0)
                    {
                        Logger.Error(string.Format("权限不存在，无法访问楼层：{0},{1}。", cardId, controllerNo));
                        return false;
                    }
                    else
                        relayList = elevGrantD[0].GrantFloors;
                }
                else//普通指令控制电梯（统一）
                {
                    // Grant id 0 opens every floor in the controller's ValidFloors.
                    relayList = controller.ValidFloors;
                }

                bool multiFloors;
                // A null controller from GetControllerAndNode surfaces as an exception here and is
                // caught below, leaving ret false.
                string relayNoList = GetRelayNo(controller, relayList, out multiFloors);
                if (ControlElev(controller, relayNoList, (byte)(multiFloors ? 2 : 1), grantId, deviceType, floorSelectorAddr))
                {
                    ret = true;
                }
                else
                {
                    Logger.Error(string.Format("无法开放楼层权限：{0},{1}。", cardId, controllerNo));
                }

                //楼层为空，则返回第一个继电器对应的楼层
                if (string.IsNullOrEmpty(floorNo))
                {
                    // When the caller gave no floor, the first relay number is returned through
                    // floorNo and also used as the record's relay.
                    floorNo = relayNoList.Split(',')[0];
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("开放楼层权限时出现错误：{0},{1}：", cardId, controllerNo), ex);
            }

            // short.Parse throws if floorNo is not numeric; that exception is outside the try and
            // reaches the caller after control has already run.
            AddIORecord(controllerNo, string.IsNullOrEmpty(floorNo) ? (short)0 : short.Parse(floorNo), cardId, cardMaterial, DateTime.Now, openMode, isGuest, deviceType, floorSelectorAddr);

            return ret;
        }
        /// <summary>
        /// Public entry for card events without a known relay; it records relay 0.
        /// </summary>
        public bool OpenFloorRight(ref string cardId, int cardMaterial, ref int openMode, out bool isGuest, string controllerNo, int deviceType, int floorSelectorAddr)
        {
            return OpenFloorRight(ref cardId, cardMaterial, ref openMode, out isGuest, controllerNo, (short)0, deviceType, floorSelectorAddr);
        }
        /// <summary>
        /// 梯控系统刷卡
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="cardMaterial"></param>
        /// <param name="openMode"></param>
        /// <param name="isGuest"></param>
        /// <param name="controllerNo"></param>
        /// <param name="relayNo"></param>
        /// <returns></returns>
        private bool OpenFloorRight(ref string cardId, int cardMaterial, ref int openMode, out bool isGuest, string controllerNo, short relayNo, int deviceType, int floorSelectorAddr)
        {
            // Validates the card, opens its granted floors with ctrlType 2 (a key grant), and
            // always records the attempt with the relay number given by the caller.
            bool ret = false;
            VW_CardInfoAll cardInfoAll = null;
            MELTERIA.Entity.Pub_ExamineOrder examineOrder = null;

            int paperType = 0;
            // ValidateCard receives cardId by ref, and the returned id is the one used for control
            // and for the record.
            bool isOk = Pub_CardInfo.Instance().ValidateCard(ref cardId, out examineOrder, out cardInfoAll, out paperType, true);
            // A card counts as a guest whenever validation returns an examine order, even if
            // validation fails.
            isGuest = examineOrder != null;
            if (isOk)
            {
                string newFloorNo = relayNo.ToString();
                // newFloorNo is filled by ControlElev but not used afterwards; the record below
                // keeps the relay number passed in.
                ret = ControlElev(cardInfoAll, examineOrder, cardId, ref openMode, (byte)2, ref controllerNo, ref newFloorNo, deviceType, floorSelectorAddr);
            }
            else
            {
                openMode = 2;
                Logger.Error(string.Format("无效卡：{0}。", cardId));
            }

            // controllerNo is ref in ControlElev, so an empty number here becomes the first
            // granted controller's number before the record is written.
            AddIORecord(controllerNo, relayNo, cardMaterial == 0 ? string.Empty : cardId, cardMaterial, DateTime.Now, openMode, isGuest, deviceType, floorSelectorAddr);
            return ret;
        }

        /// <summary>
        /// Uses ctrlType 10: light FirstFloorNo, then open the granted floors. controllerNo and
        /// floorNo start null so ControlElev fills both from the first grant. A record is written
        /// only on success.
        /// </summary>
        public bool ShowLight(ref string cardId, int cardMaterial, ref int openMode, out bool isGuest)
        {
            bool ret = false;
            string controllerNo = null;
            string floorNo = null;
            VW_CardInfoAll cardInfoAll = null;
            MELTERIA.Entity.Pub_ExamineOrder examineOrder = null;

            int paperType = 0;
            bool isOk = Pub_CardInfo.Instance().ValidateCard(ref cardId, out examineOrder, out cardInfoAll, out paperType, true);
            isGuest = examineOrder != null;
            if (isOk)
            {
                // The controller filter is skipped for type 10, so grants on every controller are
                // used.
                ret = ControlElev(cardInfoAll, examineOrder, cardId, ref openMode, (byte)10, ref controllerNo, ref floorNo, 0, 0);
            }
            else
            {
                openMode = 2;
                Logger.Error(string.Format("无效卡：{0}。", cardId));
            }

            // Nothing is recorded on failure; on success short.Parse needs floorNo to be a single
            // number.
            if (ret)
            {
                AddIORecord(controllerNo, short.Parse(floorNo), cardMaterial == 0 ? string.Empty : cardId, cardMaterial, DateTime.Now, openMode, isGuest, 0, 0);
            }
            return ret;
        }
        /// <summary>
        /// Guest variant: the caller supplies the examine order, validation uses ValidateGuest, and
        /// audioNo is used as the card id.
        /// </summary>
        public bool ShowLight(string audioNo, MELTERIA.Entity.Pub_ExamineOrder examineOrder, int cardMaterial, ref int openMode)
        {
            bool ret = false;
            string controllerNo = null;
            string floorNo = null;
            VW_CardInfoAll cardInfoAll = null;
            int paperType = 0;
            // Unlike the card overload, no openMode is reset on success, and the record always has
            // isGuest true.
            bool isOk = Pub_CardInfo.Instance().ValidateGuest(audioNo, examineOrder, out cardInfoAll, out paperType, true);
            if (isOk)
            {
                ret = ControlElev(cardInfoAll, examineOrder, audioNo, ref openMode, (byte)10, ref controllerNo, ref floorNo,0, 0);
            }
            else
            {
                openMode = 2;
                Logger.Error(string.Format("无效卡：{0}。", audioNo));
            }

            if (ret)
            {
                // As in the card variant, only successful attempts are recorded.
                AddIORecord(controllerNo, short.Parse(floorNo), audioNo, cardMaterial, DateTime.Now, openMode, true, 0, 0);
            }

            return ret;
        }

        /// <summary>
        /// 远程控制电梯
        /// </summary>
        /// <param name="cardInfoAllUser"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        private bool ControlElev(VW_CardInfoAll cardInfoAllUser, MELTERIA.Entity.Pub_ExamineOrder examineOrder, string cardId, ref int openMode, byte ctrlType, ref string controllerNo, ref string floorNo, int deviceType, int floorSelectorAddr)
        {
            // Checks card expiry and the primary grant before controlling the lift; only a
            // successful control bumps the guest order's use count.
            bool ret = false;

            // A null card record is treated the same as an expired one and gets open mode 22. A
            // null ElevExpiryDate means no expiry.
            if (cardInfoAllUser == null ||
                (cardInfoAllUser.ElevExpiryDate != null && cardInfoAllUser.ElevExpiryDate < DateTime.Now))
            {
                openMode = 22;//卡已过期
                if (examineOrder == null)
                    Logger.Error(string.Format("卡已过期：{0}。", cardId));
                else
                    Logger.Error(string.Format("受访者的卡已过期：{0}。", cardId));
            }
            else if (cardInfoAllUser.GrantID1 <= 0)
            {
                // A GrantID1 of zero or below always fails with open mode 23, even if GrantID2 to
                // GrantID8 are set.
                openMode = 23;//必须是指定权限
                Logger.Error(string.Format("必须是指定权限才能访问楼层：{0}。", cardInfoAllUser.CardID));
            }
            else if (ControlElev(cardInfoAllUser, ref openMode, ctrlType, ref controllerNo, ref floorNo, deviceType, floorSelectorAddr))
            {
                ret = true;
                try
                {
                    //增加访客二维码使用次数
                    if (examineOrder != null)
                    {
                        // UseCount and callback time are saved after the lift has opened; a failed
                        // update is only logged and does not change the result.
                        examineOrder.UseCount += 1;
                        examineOrder.CallBackCDateTime = DateTime.Now;
                        Pub_ExamineOrder.Instance().Update(examineOrder);
                    }

                }
                catch (Exception ex)
                {
                    Logger.Error("更新访客二维码使用次数时出现错误：", ex);
                }
            }

            return ret;
        }

        /// <param name="cardInfoAll"></param>
        /// <param name="ctrlType">1：点亮操作（点亮楼层指示灯），2：按键操作（开放楼层权限）。 10表示显示楼层</param>
        /// <param name="controllerNo"></param>
        /// <param name="floorNo"></param>
        /// <returns></returns>
        private bool ControlElev(VW_CardInfoAll cardInfoAll, ref int openMode, byte ctrlType, ref string controllerNo, ref string floorNo, int deviceType, int floorSelectorAddr)
        {
            // Iterates the merged grant details, one per controller. It returns true if any
            // controller accepted its command, and sets controllerNo and floorNo from the first
            // grant when they were empty.
            var grantDetails = GetGrantDetail(cardInfoAll, ctrlType, controllerNo);
            if (grantDetails == null || grantDetails.Count == 0)
            {
                openMode = 23;
                Logger.Error(string.Format("权限不存在，无法访问楼层：{0}。", cardInfoAll.CardID));
                return false;
            }

            bool ret = false;
            string newFloorNo = null;

            bool firstFloorControled = false;
            // Type 10 is turned into a key grant (2), and FirstFloorNo is queued to be lit once,
            // on the first controller only.
            if (ctrlType == 10)
            {
                ctrlType = 2;
                newFloorNo = FirstFloorNo;
                firstFloorControled = true;
            }

            foreach (var grantDetail in grantDetails)
            {
                var controller = Elev_Controller.Instance().GetControllerAndNode(grantDetail.ControllerNo);
                // Only the first grant's controller is reported back; later grants still get
                // commands.
                if (string.IsNullOrEmpty(controllerNo))
                {
                    controllerNo = grantDetail.ControllerNo;
                }

                // The first-floor light is sent as ctrlType 1. A failure or exception returns
                // false at once, even before any floor has been opened.
                if (!string.IsNullOrEmpty(newFloorNo))
                {
                    try
                    {
                        if (ControlElev(controller, newFloorNo, (byte)1, grantDetail.GrantID, deviceType, floorSelectorAddr))
                        {
                            // Clearing newFloorNo makes the light happen only once; the
                            // firstFloorControled flag remains set for all later grants.
                            newFloorNo = null;
                        }
                        else
                        {
                            Logger.Error(string.Format("无法点亮一楼：{0},{1}。", cardInfoAll.CardID, newFloorNo));
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(string.Format("点亮一楼时出现错误：{0},{1}：", cardInfoAll.CardID, newFloorNo), ex);
                        return false;
                    }
                }

                try
                {
                    bool multiFloors;
                    string relayNoList = GetRelayNo(controller, grantDetail.GrantFloors, out multiFloors);
                    // Without the first-floor step, a single-floor grant is sent as ctrlType 1
                    // (light the floor) and a multi-floor grant as the requested type. For
                    // example, with ctrlType 2 and one floor, type 1 is sent.
                    if (ControlElev(controller, relayNoList, (byte)((firstFloorControled || multiFloors) ? ctrlType : 1), grantDetail.GrantID, deviceType, floorSelectorAddr))
                    {
                        ret = true;
                    }
                    else
                    {
                        Logger.Error(string.Format("无法开放楼层权限：{0}。", cardInfoAll.CardID));
                    }

                    //楼层为空，则返回第一个继电器对应的楼层
                    if (string.IsNullOrEmpty(floorNo))
                    {
                        // floorNo is taken from the first grant whose relay lookup succeeds and
                        // stays fixed after that.
                        floorNo = relayNoList.Split(',')[0];
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(string.Format("开放楼层权限时出现错误：{0}：", cardInfoAll.CardID), ex);
                }
            }

            return ret;
        }


        /// <summary>
        /// 下发远程控制命令
        /// </summary>
        /// <param name="elev"></param>
        /// <param name="floorNo"></param>
        /// <param name="ctrlType"></param>
        /// <param name="grantId"></param>
        /// <returns></returns>
        private bool ControlElev(VW_Elev_ControllerAndNode elev, string floorNo, byte ctrlType, int grantId, int deviceType, int floorSelectorAddr)
        {
            // Sends one remote command and returns true only for a non-null reply with Status 0.
            // ctrlType 1 lights a single floor, 2 grants keys; deviceType picks the board or the
            // floor selector.
            Package pack = new Package();
            Logger.Info(string.Format("正在【节点控制器地址={0}，控制器地址={1}】{2}：{3}，floorNo={4},grantId = {5}......",
                elev.NodeAddress, elev.Address, ctrlType == 1 ? "点亮楼层" : "开放楼层权限", ctrlType, floorNo, grantId));

            //判断是否启用“节点控制互锁气灯级联”
            bool enableHxjl = false;
            // The Hxjl setting is read from Sys_InfoSet on every command, not cached, so a change
            // applies to the next call.
            var item = Sys_InfoSet.Instance().GetModelByItemName("Elev", "ElevEnableHxjl");
            if (item != null && !string.IsNullOrWhiteSpace(item.ItemValue))
            {
                enableHxjl = item.ItemValue == "true";
            }

            if (enableHxjl)
            {
                // Converts sequence numbers back to signed floors for the ActiveLayer lookup. With
                // min=-2: 3 gives 1, 2 gives 0 and then -1, and 1 gives -1 and then -2. The relay
                // numbers sent stay unchanged.
                int min = Pub_UptownStruct.GetMinObject(elev.CellID); //小区楼栋地下编号时的最小楼层
                string floorData = "";
                // The ctrlType 1 and 2 branches apply the same conversion; 2 also handles a
                // comma-separated list.
                if (min != 0 && min < 0 && ctrlType == 1)
                {
                    //亮气模式
                    var tempF = Convert.ToInt32(floorNo) + min;
                    if (tempF > 0)
                    {
                        floorData = tempF.ToString();
                    }
                    else
                    {
                        floorData = (tempF - 1).ToString();
                    }
                }
                else if (min != 0 && min < 0 && ctrlType == 2)
                {
                    //开权限模式数据进行转换
                    var temp = "";
                    // Converts each floor of a multi-floor grant; for example, "1,3" with min=-2
                    // becomes "-2,1".
                    if (floorNo.Contains(','))//开放楼层权限模式，楼层循环转换
                    {
                        var floors = floorNo.Split(',');
                        for (int i = 0; i < floors.Length; i++)
                        {
                            // Each item must be an integer or Convert.ToInt32 throws and the
                            // caller's catch logs it.
                            var tempF = Convert.ToInt32(floors[i]) + min;

                            if (tempF <= 0)
                            {
                                tempF -= 1;
                            }

                            if (i == 0)
                            {
                                temp = Convert.ToString(tempF);
                            }
                            else
                            {
                                temp = temp + "," + tempF;
                            }
                        }
                        floorData = temp;
                    }
                    else
                    {
                        var tempF = Convert.ToInt32(floorNo) + min;
                        if (tempF > 0)
                        {
                            floorData = tempF.ToString();
                        }
                        else
                        {
                            floorData = (tempF - 1).ToString();
                        }
                    }
                }
                else
                {
                    floorData = floorNo;
                }

                // Both modes send X2403 with the configured open time; which floor field is set
                // depends on ctrlType.
                var reqPack = new X2403ReqPackage();
                reqPack.DestAddr = reqPack.SetAddr(elev.NodeAddress, elev.Address);
                reqPack.CtrlType = ctrlType;
                reqPack.OpenTime = ElevOpenTime;
                // The single-floor light looks up the front or back door from the active layer of
                // the signed floor with operation type 1. Convert.ToInt32 fails if floorData holds
                // a list.
                if (ctrlType == 1)
                {
                    //气模式开一个楼层
                    var activeLayerInfo = Elev_ActiveLayer.Instance().GetModel(elev.CellID, elev.ControllerNo, Convert.ToInt32(floorData), grantId, 1);
                    // With no active-layer row the door limit is 0; otherwise GetFloorFrontAndBack
                    // maps 2 to 2 and 3 to 1.
                    int frontAndBack = activeLayerInfo == null ? 0 : GetFloorFrontAndBack(activeLayerInfo.ActiveLayer);

                    Logger.Info(string.Format("远程控制电梯（点亮楼层）controllerNo:{0},FloorNumber:{1},FrontAndBackLimits:{2},grantId:{3},min:{4},CellID:{5},floorData:{6}",
                    elev.ControllerNo, Convert.ToInt32(floorNo) - 1, frontAndBack, grantId, min, elev.CellID, floorData));

                    reqPack.FrontAndBackLimits = frontAndBack;
                    // The relay number is sent 0-based; floorNo 5 becomes FloorNumber 4.
                    reqPack.FloorNumber = Convert.ToInt32(floorNo) - 1; //达蒙中央服务器的继电器编号从0开始，智能终端的继电器从1开始

                }
                else if (ctrlType == 2)
                {
                    //无气模式，可多楼层开权限--权限编号--地上1楼=1楼层号 地上2楼=2楼层号 地下1楼=99楼层号 地下2楼=98楼层号
                    var activeLayerNo = $"{floorNo}&{GetActiveLayerNo(elev, floorData, grantId = grantId == 0 ? 1 : grantId, 1)}";

                    // The assignment inside the GetActiveLayerNo call swaps a grant id of 0 for 1,
                    // both for the lookup and for this log line. FloorNo becomes
                    // "<relays>&<layers>", for example "3,5&2,3".
                    Logger.Info(string.Format("远程控制电梯（开放楼层权限）controllerNo:{0},FloorNo ={1},grantId:{2},min:{3},CellID:{4},floorData:{5}",
                    elev.ControllerNo, activeLayerNo, grantId, min, elev.CellID, floorData));

                    // Any ctrlType other than 1 or 2 sets no floor field and still sends the
                    // package.
                    reqPack.FloorNo = activeLayerNo;
                }
                pack = reqPack.SyncSend();
            }
            else
            {
                // The original path: device type 0 sends the relay list to the control board with
                // the configured open time.
                if (deviceType == 0)//原始模式，发送2400包给梯控板
                {
                    var reqPack = new X2400ReqPackage();
                    reqPack.DestAddr = reqPack.SetAddr(elev.NodeAddress, elev.Address);
                    reqPack.CtrlType = ctrlType;
                    reqPack.FloorNo = floorNo;
                    reqPack.OpenTime = ElevOpenTime;
                    pack = reqPack.SyncSend();
                }
                else //2500包发送给楼层选择器
                {
                    // Any non-zero device type addresses a floor selector, using floorSelectorAddr
                    // as the channel.
                    X2500ReqPackage request = new X2500ReqPackage();
                    request.DestAddr = request.SetAddr(elev.NodeAddress, elev.Address);
                    request.ChannelNo = (byte)floorSelectorAddr;
                    if (ctrlType == 1)
                    {
                        string[] floorPara = floorNo.Split(',');
                        // Lighting on a selector uses only the first floor of the list, which must
                        // fit in a byte.
                        request.ShowLightFloorNo = Byte.Parse(floorPara[0]);
                    }
                    else
                    {
                        request.OpenFloorNo = floorNo;
                    }
                    pack = request.SyncSend();
                }
            }

            // Both a missing reply and any non-zero status count as failure.
            return pack != null && pack.Status == 0;
        }

        //根据格式转换
        private int GetFloorFrontAndBack(int floorActiveLayer)
        {
            // Unlisted layer values, including 1, give 0.
            int frontAndBack = 0;
            // Layer 2 (front door) gives 2 and layer 3 (back door) gives 1, the reverse numbering
            // used by FrontAndBackLimits.
            switch (floorActiveLayer)
            {
                case 2: //前门
                    frontAndBack = 2;
                    break;
                case 3: //后门
                    frontAndBack = 1;
                    break;
            }
            return frontAndBack;
        }

        /// <summary>
        /// 获取【开放键】控制电梯的控制权限列表
        /// </summary>
        /// <param name="cardInfoAll"></param>
        /// <param name="ctrlType"></param>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        private IList<MELTERIA.Entity.Elev_GrantD> GetGrantDetail(VW_CardInfoAll cardInfoAll, byte ctrlType, string controllerNo)
        {
            // GrantID1 is always included; slots 2 to 8 are added only when positive. For example,
            // grants 5 and 9 give "where (GrantID=5 or GrantID=9)".
            string sql = $"where (GrantID={cardInfoAll.GrantID1}";
            if (cardInfoAll.GrantID2 > 0) sql += $" or GrantID={cardInfoAll.GrantID2}";
            if (cardInfoAll.GrantID3 > 0) sql += $" or GrantID={cardInfoAll.GrantID3}";
            if (cardInfoAll.GrantID4 > 0) sql += $" or GrantID={cardInfoAll.GrantID4}";
            if (cardInfoAll.GrantID5 > 0) sql += $" or GrantID={cardInfoAll.GrantID5}";
            if (cardInfoAll.GrantID6 > 0) sql += $" or GrantID={cardInfoAll.GrantID6}";
            if (cardInfoAll.GrantID7 > 0) sql += $" or GrantID={cardInfoAll.GrantID7}";
            if (cardInfoAll.GrantID8 > 0) sql += $" or GrantID={cardInfoAll.GrantID8}";
            sql += ")";
            // Type 10 searches every controller the card is granted on; other types limit the
            // search to the given controller when one is named.
            if (ctrlType != 10 && !string.IsNullOrEmpty(controllerNo))
                sql += " and ControllerNo='" + EscapeSql(controllerNo) + "'";

            int pageCount = 0;
            var elevGrantD = Elev_GrantD.Instance().GetList(int.MaxValue, 1, sql, "", ref pageCount);
            if (elevGrantD == null || elevGrantD.Count == 0)
                return null;

            //权限体系里的楼层要重新根据控制器管理的楼层合并
            IList<MELTERIA.Entity.Elev_GrantD> elevtrolDList = new List<MELTERIA.Entity.Elev_GrantD>();
            // Rows are merged per controller by appending GrantFloors to the first row for that
            // controller. That row object is changed in place, so rows (C1,"1,2") and (C1,"2,3")
            // give C1 "1,2,2,3".
            foreach (var elevGrantd in elevGrantD)
            {
                var corresElevGrantd = elevtrolDList.FirstOrDefault(a => a.ControllerNo == elevGrantd.ControllerNo);
                if (corresElevGrantd != null)
                {
                    // Appending may repeat floors; the next loop removes the repeats.
                    corresElevGrantd.GrantFloors += ("," + elevGrantd.GrantFloors);
                }
                else
                {
                    elevtrolDList.Add(elevGrantd);
                }
            }

            elevGrantD = elevtrolDList;
            // Removes duplicate floors while keeping first-seen order; "1,2,2,3" becomes "1,2,3".
            foreach (var grantD in elevGrantD)
            {
                var floorsArray = grantD.GrantFloors.Split(',');
                var floorsArrList = new List<string>();
                string resflooars = "";
                foreach (var floor in floorsArray)
                {
                    var existFloor = floorsArrList.FirstOrDefault(a => a == floor);
                    if (existFloor == null)
                    {
                        floorsArrList.Add(floor);
                        if (resflooars != "")
                            resflooars += ",";
                        resflooars += floor;
                    }
                }

                // The cleaned list replaces GrantFloors on the entity returned to ControlElev.
                grantD.GrantFloors = resflooars;
            }
            return elevGrantD;
        }

        /// <summary>
        /// 保存记录（防止记录在控制器时间和客户端运行时间不同）
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <param name="relayNo">继电器编号</param>
        /// <param name="cardId"></param>
        /// <param name="cardMaterial"></param>
        /// <param name="ioDateTime"></param>
        /// <param name="openMode"></param>
        /// <param name="isGuest"></param>
        public void AddIORecord(string controllerNo, short relayNo, string cardId, int cardMaterial, DateTime ioDateTime, int openMode, bool isGuest, int deviceType, int floorSelectorAddr)
        {
            // OperID is always 0, and CollectDateTime is the server time of the insert, whatever
            // IODateTime the event carried.
            string sql = @"INSERT INTO [Elev_IORecord](
	                  [ControllerNo],[RelayNo],[CardID],[CardMaterial],[IODateTime],[OpenMode],[CollectDateTime],[OperID],IsGuest,ElevCtrlDeviceType,SelectorAddress)
                VALUES(@ControllerNo,@RelayNo,@CardID,@CardMaterial,@IODateTime,@OpenMode,@CollectDateTime,0,@IsGuest,@DeviceType,@SelectorAddress)";

            // A null controller number or card id is stored as an empty string. Both times are
            // sent as "yyyy-MM-dd HH:mm:ss" strings, so the seconds are kept but fractions are
            // lost.
            Execute(sql,
                new SqlParameter("@ControllerNo", controllerNo ?? string.Empty),
                new SqlParameter("@RelayNo", relayNo),
                new SqlParameter("@CardID", cardId ?? string.Empty),
                new SqlParameter("@CardMaterial", cardMaterial),
                new SqlParameter("@IODateTime", ioDateTime.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@OpenMode", openMode),
                new SqlParameter("@CollectDateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@IsGuest", isGuest ? 1 : 0),
                new SqlParameter("@DeviceType", deviceType),
                new SqlParameter("@SelectorAddress", floorSelectorAddr));
        }

        /// <summary>
        /// Filled once per instance by GetOpenModes and never refreshed.
        /// </summary>
        private IDictionary<int, string> _openModes = null;

        /// <summary>
        /// Builds the id-to-name map of elevator open modes from Sys_TypeList; Dictionary.Add
        /// throws if an ItemID appears twice.
        /// </summary>
        private IDictionary<int, string> InnerGetOpenModes()
        {
            IDictionary<int, string> openModes = new Dictionary<int, string>();

            // Only rows with LangID 1 are loaded, so the names come in that one language.
            var sql = @"SELECT ItemID,ItemName FROM Sys_TypeList WHERE SysType='ElevOpenMode' AND LangID=1";

            using (var dbContext = new DbContext(_conn))
            {
                var modes = dbContext.Query(sql);

                // The dynamic casts need ItemID to be an int and ItemName a string in the result
                // set.
                foreach (var mode in modes)
                    openModes.Add((int)mode.ItemID, (string)mode.ItemName);
            }

            return openModes;
        }

        /// <summary>
        /// Lazy and not locked; two threads calling at first use may both run the query, and the
        /// last result is kept.
        /// </summary>
        public IDictionary<int, string> GetOpenModes()
        {
            if (_openModes == null)
                _openModes = InnerGetOpenModes();
            return _openModes;
        }

        /// <summary>
        /// Updates an existing state row only; an unknown device number affects no rows and reports
        /// nothing.
        /// </summary>
        public void UpdateState(string deviceNo, int state)
        {
            // The time is sent as a formatted string, as in AddIORecord.
            var sql = @"UPDATE Pub_MonDeviceDynamicState SET StateID=@StateID,LMDateTime=@LMDateTime WHERE DevNo=@DevNo";

            Execute(sql,
                new SqlParameter("@StateID", state),
                new SqlParameter("@LMDateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@DevNo", deviceNo ?? string.Empty));
        }

        /// <summary>
        /// New notices are inserted with Flag 0; a null device number or description is stored as
        /// an empty string.
        /// </summary>
        public void WriteNotice(string deviceNo, string description, NoticeType type)
        {
            // Unlike the other writes, CDateTime is passed as a DateTime, not a formatted string.
            var sql = @"INSERT INTO Pub_MonNotice (DevNo,Type,Description,Flag,CDateTime) VALUES(@DevNo,@Type,@Description,0,@CDateTime)";

            Execute(sql,
                new SqlParameter("@DevNo", deviceNo ?? string.Empty),
                new SqlParameter("@Type", (int)type),
                new SqlParameter("@Description", description ?? string.Empty),
                new SqlParameter("@CDateTime", DateTime.Now));
        }

        /// <summary>
        /// Records an event supplied by the caller on the original board (device type 0, selector
        /// 0); card material 0 stores an empty card id.
        /// </summary>
        public void WriteRecord(string controllerNo, short relayNo, string cardId, int cardMaterial, DateTime ioDateTime, int openMode, bool isGuest)
        {
            AddIORecord(controllerNo, relayNo, cardMaterial == 0 ? string.Empty : cardId, cardMaterial, ioDateTime, openMode, isGuest, 0, 0);
        }

        /// <summary>
        /// Shorthand for a non-guest record.
        /// </summary>
        public void WriteRecord(string controllerNo, short relayNo, string cardId, int cardMaterial, DateTime ioDateTime, int openMode)
        {
            WriteRecord(controllerNo, relayNo, cardId, cardMaterial, ioDateTime, openMode, false);
        }

        /// <summary>
        /// Full form that also stores the device type and selector address; like the others, card
        /// material 0 stores an empty card id.
        /// </summary>
        public void WriteRecord(string controllerNo, short relayNo, string cardId, int cardMaterial, DateTime ioDateTime, int openMode, bool isGuest, int deviceType, int floorSelectorAddr)
        {
            AddIORecord(controllerNo, relayNo, cardMaterial == 0 ? string.Empty : cardId, cardMaterial, ioDateTime, openMode, isGuest, deviceType, floorSelectorAddr);
        }
    }
}
