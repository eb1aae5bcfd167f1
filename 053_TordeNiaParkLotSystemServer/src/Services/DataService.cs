/*
 * Serves the parking-lot server's data access. Configuration collections come from a
 * DataCreateService built on the same connection string, and each is cached on first request.
 * Runtime state is read and written with direct SQL through a fresh DbContext per call. Lot
 * changes enter through UpdateDynamicStatus, which turns each changed ParkLot into UPDATE
 * statements for two status tables, plus optional report rows, and sends the whole batch in one
 * Excute call. The read methods query status tables back into LotStatus lists or dictionaries.
 * GetChangedController reads pending controller-change rows and SetChangedController deletes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.Common.Data;
using System.Configuration;
using System.Data;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using Newtonsoft.Json.Linq;

namespace TordeNia.ParkLotSystem.Server.Services
{
    /// <summary>
    /// Covers both the creation contract, by delegating to _service and memoizing, and the runtime
    /// data contract. Shown code never clears a cache field, so cached collections stay the same
    /// for the life of the instance.
    /// </summary>
    public class DataService : IDataService, IDataCreateService
    {
        #region 变量
        /// <summary>
        /// Created once in the constructor from the same connection string as _conn, and used only
        /// for the Create* and relation loads.
        /// </summary>
        private DataCreateService _service;

        //系统的数据连接
        protected string _conn;

        /// <summary>
        /// A null field means the collection is not loaded yet. Any non-null result from _service,
        /// even an empty one, is kept and returned on every later call.
        /// </summary>
        private IEnumerable<Category> _categories;
        private IEnumerable<Controller> _controllers;
        private IEnumerable<LedBase> _leds;
        private IEnumerable<LedBase> _groupLeds;
        private IEnumerable<ParkingLight> _parkingLights;
        private IEnumerable<Area> _areas;
        private IEnumerable<ParkLotGroup> _groups;
        private IEnumerable<Map> _maps;
        private IEnumerable<ParkLot> _pls;
        private IEnumerable<ParkLot> _plsPlane;
        private IEnumerable<Switch> _switches;
        private IEnumerable<Tuple<string, string>> _lls;
        private IEnumerable<Tuple<string, string>> _lotLightRelations;
        private IEnumerable<ParkLotDetectionDevEx> _parklotdetectiondev;
        private IEnumerable<PLS_ParkLotDetectionDevItem> _parklotdetectiondevitem;

        /// <summary>
        /// Backs the virtual ExistBookingLed property. It starts false and changes only through
        /// that property's setter.
        /// </summary>
        private bool _ExistBookingLed = false;
        public virtual bool ExistBookingLed { get { return _ExistBookingLed; } set { _ExistBookingLed = value; } }
        protected Int64 _lastParkOutID = 0;

        private DateTime _UNIXORG = new DateTime(1970, 1, 1);

        #endregion


        #region 基础对象
        public DataService(string conn)
        {
            _conn = conn;
            _service = new DataCreateService(conn);
        }

        /// <summary>
        /// 创建
        /// </summary>
        public IEnumerable<Category> CreateCategories()
        {
            // The null test is the only guard, so a null result from _service causes another load
            // on the next call instead of being cached.
            if (_categories == null) _categories = _service.CreateCategories();
            return _categories;
        }

        /// <summary>
        /// 根据数据库的配置生成控制器
        /// </summary>
        /// <returns>控制器集</returns>
        public IEnumerable<Controller> CreateControllers()
        {
            if (_controllers == null) _controllers = _service.CreateControllers();
            return _controllers;
        }

        /// <summary>
        /// 生成车位灯
        /// </summary>
        /// <returns></returns>
        public IEnumerable<LedBase> CreateLeds()
        {
            if (_leds == null) _leds = _service.CreateLeds();
            return _leds;
        }

        public IEnumerable<LedBase> CreateGroupLeds()
        {
            if (_groupLeds == null) _groupLeds = _service.CreateGroupLeds();
            return _groupLeds;
        }

        /// <summary>
        /// 创建车位诱导灯
        /// </summary>
        public IEnumerable<ParkingLight> CreateParkingLights()
        {
            if (_parkingLights == null) _parkingLights = _service.CreateParkingLights();
            return _parkingLights;
        }


        /// <summary>
        /// 创建车位区域
        /// </summary>
        public IEnumerable<Area> CreateAreas()
        {
            if (_areas == null) _areas = _service.CreateAreas();
            return _areas;
        }


        /// <summary>
        /// 创建停车分组
        /// </summary>
        public IEnumerable<ParkLotGroup> CreateParkLotGroups()
        {
            if (_groups == null) _groups = _service.CreateParkLotGroups();
            return _groups;
        }
        /// <summary>
        /// 创建车位图
        /// </summary>
        public IEnumerable<Map> CreateMaps()
        {
            if (_maps == null) _maps = _service.CreateMaps();
            return _maps;
        }


        /// <summary>
        /// 创建停车位
        /// </summary>
        public IEnumerable<ParkLot> CreateParkLots()
        {
            if (_pls == null) _pls = _service.CreateParkLots();
            return _pls;
        }

        /// <summary>
        /// Built on the cached CreateParkLots result rather than a separate database load.
        /// </summary>
        public IEnumerable<ParkLot> CreatePlaneParkLots()
        {
            if (_plsPlane == null)
            {
                var pls = CreateParkLots();
                // Stores a deferred Where query, not a list. The filter runs again on each
                // enumeration, so it reflects each lot's current ParkLotDetectionDev. Lots with no
                // device are skipped.
                _plsPlane = pls.Where(i => i.ParkLotDetectionDev != null && i.ParkLotDetectionDev.EnablePlaneParkingGuidance);
            }
            return _plsPlane;
        }
        /// <summary>
        /// 创建控制开关
        /// </summary>
        public IEnumerable<Switch> CreateSwitches()
        {
            if (_switches == null) _switches = _service.CreateSwitches();
            return _switches;
        }

        #endregion


        #region 动态对象

        /// <summary>
        /// 获取变化的控制器
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Controller> GetChangedController()
        {
            // Each PLS_NodeDownStatus row names a controller by NodeID, aliased to ID for the
            // dynamic row below.
            string sql = "Select NodeID ID From PLS_NodeDownStatus";
            var _cs = CreateControllers();

            using (DbContext db = new DbContext(_conn))
            {
                var list = db.Query(sql).Select(i => (int)i.ID).ToList();
                // IDs with no matching configured controller are dropped. The result holds the
                // cached Controller objects themselves.
                var cs = _cs.Where(i => list.Contains(i.ID)).ToList();
                return cs;
            }
        }


        /// <summary>
        /// 是否将异常状态视为已占用
        /// </summary>
        public static bool CheckErrorAsUsed
        {
            get
            {
                // A value of -1 means not read yet. If the IsErrorAsUsed setting is missing or not
                // an integer, the exception is swallowed and the field stays -1, so the setting is
                // read again on the next access.
                if (_isErrorAsUsed < 0)
                {
                    try
                    {
                        _isErrorAsUsed = Convert.ToInt32(ConfigurationManager.AppSettings["IsErrorAsUsed"].ToString());
                    }
                    catch { }
                }

                // Only the exact value 1 turns the option on. Values such as 0 or 2 read as false.
                if (_isErrorAsUsed == 1)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Static and public, so one value is shared by all instances. Setting it to 0 or more
        /// skips the configuration read entirely.
        /// </summary>
        public static int _isErrorAsUsed = -1;
        /// <summary>
        /// 初始化车位状态
        /// </summary>
        public virtual void InitDynamicStatus()
        {
            int initStatus = -1;
            if (CheckErrorAsUsed) initStatus = 1;//如果视异常为1则初始状态设为1
            // The statement has no WHERE clause, so every lot row is reset: to -1, or to 1 when
            // error states count as occupied.
            string sql = string.Format("update PLS_ParkLotStatus set Status={0}", initStatus);
            using (DbContext db = new DbContext(_conn))
            {
                db.Excute(sql);
            }
        }

        /// <summary>
        /// 将.net的类型格式转换为SQL中的类型格式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string ToSqlValue(object value)
        {
            // Turns a value into a SQL literal. Null gives null, bool gives 1 or 0, and a string
            // is doubled-quoted and prefixed with N, so a'b becomes N'a''b'. DateTime is formatted
            // to milliseconds, and any other value is quoted via ToString, so the int 3 becomes
            // '3'.
            if (value == null) return "null";
            if (value is bool) return ((bool)value) ? "1" : "0";
            if (value is string) return "N'" + value.ToString().Replace("'", "''") + "'";
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff") + "'";

            return "'" + value.ToString() + "'";
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // A null value returns null, which string.Format writes as nothing, so a quoted
            // template slot becomes ''.
            if (value == null) return null;
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 构建Update语句的赋值部分
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private string BuildUpdateSetPart(Dictionary<string, object> dic)
        {
            // Keys are written verbatim as column names and joined by commas. For example,
            // {Status:1, SendStatus:0} gives Status='1',SendStatus='0'.
            StringBuilder sb = new StringBuilder();

            string dot = "";
            foreach (var pair in dic)
            {
                sb.Append(dot);
                string sqlValue = this.ToSqlValue(pair.Value);
                sb.AppendFormat("{0}={1}", pair.Key, sqlValue);
                dot = ",";
            }
            return sb.ToString();
        }

        /// <summary>
        /// 更新车位状态信息
        /// </summary>
        /// <param name="pls"></param>
        public virtual void UpdateDynamicStatus(IEnumerable<ParkLot> pls)
        {
            // An empty input returns before opening a connection. Count() enumerates the sequence
            // once just for this check.
            if (pls == null || pls.Count() == 0) return;

            StringBuilder sqlList = new StringBuilder();

            foreach (ParkLot lot in pls)
            {
                int status = lot.Status;
                // Error states -1, 2 and 3 are rewritten to 1 on the caller's ParkLot object
                // itself, before logging and before the SET list is built. The database therefore
                // receives 1, while the local status keeps the original value.
                if (CheckErrorAsUsed && (status == -1 || status == 2 || status == 3))
                {
                    lot.Status = 1;
                }
                Dictionary<string, object> dic = new Dictionary<string, object>();
                Log.Debug(string.Format("{0}更新车位状态为：{1},StateChanged={2}", lot.Name, lot.Status, lot.StateChanged));
                if (lot.StateChanged)
                {
                    // A state change writes five columns and resets SendStatus to 0.
                    dic.Add("Status", lot.Status);
                    dic.Add("StatusUpdateTime", lot.UpdateTime);
                    dic.Add("SendStatus", 0);
                    dic.Add("LicensePlateNo", lot.TempPlateNo);
                    dic.Add("ImgDataPath", lot.ImgDataPath);
                }

                if (lot.IOStateChanged)
                {
                    dic.Add("IOFlag", lot.IOFlag);
                    // InDate is written only when the new IO flag is IN. An OUT change keeps the
                    // stored InDate.
                    if (lot.IOFlag == (int)TordeNia.ParkLotSystem.Server.Models.IOFlag.IN) dic.Add("InDate", lot.InDate);
                    // When both the state and the IO state changed, SendStatus is already present.
                    // Adding it again would make Dictionary.Add throw.
                    if (!dic.ContainsKey("SendStatus"))
                    {
                        dic.Add("SendStatus", 0);
                    }
                }

                // Lots with no change produce no UPDATE. When there is a change, the same SET list
                // goes to both PLS_ParkLotStatus and PLS_ParkLotStatus_Fix.
                if (dic.Count > 0)
                {
                    Log.Debug(string.Format("{0}更新车位状态为：{1}", lot.Name, lot.Status));
                    string part = BuildUpdateSetPart(dic);
                    var sql = string.Format(SQL_TEMPLATE_UPDATE_STATES, part, EscapeSql(lot.No));
                    sqlList.Append(sql);

                    sql = string.Format(SQL_TEMPLATE_UPDATE_STATES_FIX, part, EscapeSql(lot.No));
                    sqlList.Append(sql);
                }

                //出车进报表
                if (Settings.EnableReport && lot.IOStateChanged && lot.IOFlag == (int)TordeNia.ParkLotSystem.Server.Models.IOFlag.OUT && DateTime.Now - lot.InDate >= TimeSpan.FromSeconds(Settings.IOChangeInterval))
                {
                    // A report row is written only when reporting is on, the lot just switched to
                    // OUT, and the car stayed at least IOChangeInterval seconds. With an interval
                    // of 30, a 20-second stay is not reported. Argument {4} is IOChangeInterval1,
                    // the merge window used in the template.
                    var sql = string.Format(SQL_TEMPLATE_INSERT_REPORT, EscapeSql(lot.No), 0, lot.InDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), Settings.IOChangeInterval1, EscapeSql(lot.TempPlateNo), EscapeSql(lot.ImgDataPath));
                    sqlList.Append(sql);
                }
                if (Settings.EnableReport)
                {
                    // Not tied to any change flag, so while reporting is on, every lot in the
                    // input adds a log row, including lots that produced no UPDATE.
                    sqlList.Append(string.Format(SQL_TEMPLATE_INSERT_REPORTLOG, EscapeSql(lot.No), lot.Status, EscapeSql(lot.TempPlateNo), EscapeSql(lot.ImgDataPath)));
                }
            }

            // All statements for all lots run as one concatenated batch on a single connection. If
            // building any lot's statements throws, nothing is executed.
            using (var db = new DbContext(_conn))
            {
                db.Excute(sqlList.ToString());
            }
        }

        /// <summary>
        /// 设置变化的控制器
        /// </summary>
        /// <param name="cs"></param>
        public void SetChangedController(IEnumerable<Controller> cs)
        {
            // Removes the rows GetChangedController reads, one DELETE per controller, all on one
            // shared connection.
            string sql = "Delete From PLS_NodeDownStatus Where NodeID={0}";

            using (DbContext db = new DbContext(_conn))
            {
                foreach (var c in cs)
                {
                    string sql1 = string.Format(sql, c.ID);
                    db.Excute(sql1);
                }
            }
        }
        /// <summary>
        /// 获取车位与灯的关系
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Tuple<string, string>> GetLotLedRelation()
        {
            // Cached like the Create* collections: loaded from _service once, then reused.
            if (_lls == null) _lls = _service.GetLotLedRelation();
            return _lls;
        }

        /// <summary>
        /// 获取车位与灯诱导牌(LED板)的绑定关系
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Tuple<string, string>> GetLotLightRelation()
        {
            if (_lotLightRelations == null) _lotLightRelations = _service.GetLotLightRelation();
            return _lotLightRelations;
        }

        /// <summary>
        /// 获取车位的动态模型
        /// </summary>
        /// <returns></returns>
        public IEnumerable<LotStatus> GetDynamicLotStatus()
        {
            List<LotStatus> ss = new List<LotStatus>();

            // Returns every status row without filtering. No is the lot number.
            string sql = " Select ParkLotNo No,Status From PLS_ParkLotStatus";

            using (DbContext db = new DbContext(_conn))
            {
                var result = db.Query(sql);
                LotStatus ls;

                foreach (var t in result)
                {
                    ls = new LotStatus();
                    ls.No = t.No;
                    ls.Status = t.Status;

                    ss.Add(ls);
                }
            }

            return ss;
        }

        /// <summary>
        /// 获取平面停车场的车位状态
        /// </summary>
        /// <returns></returns>
        public IEnumerable<LotStatus> GetDynamicPlaneParkingLotStatus()
        {
            List<LotStatus> ss = new List<LotStatus>();

            // Inner joins keep only lots that have a detection-device item whose device has
            // EnablePlaneParkingGuidance set, with null treated as 0. A lot yields one row per
            // such device item.
            string sql = @"Select a.ParkLotNo No,a.Status
                             from PLS_ParkLotStatus a, PLS_ParkLotInfo b, PLS_ParkLotDetectionDevItem c, PLS_ParkLotDetectionDev d
                            where a.ParkLotNo=b.ParkLotNo and b.ParkLotNo=c.ParkLotNo and c.DevNo=d.DevNo
                              and isnull(d.EnablePlaneParkingGuidance,0)=1";
            
            using (DbContext db = new DbContext(_conn))
            {
                var result = db.Query(sql);
                LotStatus ls;

                foreach (var t in result)
                {
                    ls = new LotStatus();
                    ls.No = t.No;
                    ls.Status = t.Status;

                    ss.Add(ls);
                }
            }

            return ss;
        }

        /// <summary>
        /// 获取上一次的出的车位
        /// </summary>
        public virtual IEnumerable<LotStatus> GetLastParkOutLotStatus()
        {
            return null;
        }
        /// <summary>
        /// 获取车位比较多的状态
        /// </summary>
        public IEnumerable<LotStatus> GetDynamicLotStatusForParkLotLed()
        {
            List<LotStatus> ss = new List<LotStatus>();

            // The WHERE on Status drops LED rows that have no matching status row. Only LEDs tied
            // to a lot with status 0 are returned.
            string sql = " select PLS_ParkLotLed.LedNo from PLS_ParkLotLed left join PLS_ParkLotStatus on PLS_ParkLotLed.ParkLotNo=PLS_ParkLotStatus.ParkLotNo where PLS_ParkLotStatus.Status=0";

            using (DbContext db = new DbContext(_conn))
            {
                var result = db.Query(sql);
                LotStatus ls;

                foreach (var t in result)
                {
                    ls = new LotStatus();
                    // No holds the LED number rather than a lot number, and Status is left at its
                    // default.
                    ls.No = t.LedNo;
                    ss.Add(ls);
                }
            }

            return ss;
        }

        /// <summary>
        /// 获取分组车的数量
        /// </summary>
        public Dictionary<string, int> GetGroupCarNum()
        {
            Dictionary<string, int> r = new Dictionary<string, int>();
            // count(LicensePlateNo) ignores null plates, so a group whose rows all lack plates
            // counts 0. GROUP BY keeps group keys unique, so r.Add sees no duplicates.
            string sql = " select GroupNo,count(LicensePlateNo) Num from PLS_ParkLotGroupStatus group by GroupNo ";
            using (DbContext db = new DbContext(_conn))
            {
                var result = db.Query(sql);
                foreach (var t in result)
                {
                    string groupNo = t.GroupNo;
                    int count = t.Num;
                    r.Add(groupNo, count);
                }
            }
            return r;
        }

        #endregion

        public IEnumerable<ParkLotDetectionDevEx> CreateParkLotDetectionDev()
        {
            if (_parklotdetectiondev == null)
            {
                _parklotdetectiondev = _service.CreateParkLotDetectionDev();
            }
            return _parklotdetectiondev;
        }

        public IEnumerable<PLS_ParkLotDetectionDevItem> CreateParkLotDetectionDevItem()
        {
            if (_parklotdetectiondevitem == null)
            {
                _parklotdetectiondevitem = _service.CreateParkLotDetectionDevItem();
            }
            return _parklotdetectiondevitem;
        }


        public Dictionary<string, int> GetGroupCarCount()
        {
            return null;
        }

        /// <summary>
        /// {0} is the SET list from BuildUpdateSetPart and {1} is the escaped lot number.
        /// </summary>
        static readonly string SQL_TEMPLATE_UPDATE_STATES = @"UPDATE PLS_ParkLotStatus SET {0}
            WHERE ParkLotNo='{1}';";

        static readonly string SQL_TEMPLATE_UPDATE_STATES_FIX = @"UPDATE PLS_ParkLotStatus_Fix SET {0}
            WHERE ParkLotNo='{1}';";

        private static readonly string SQL_TEMPLATE_INSERT_REPORT = @"update pls_report set OutDate='{3}',CarNo='{5}',ImgDataPathIn='{6}'
	            from ( select isnull(MAX(OutDate),cast(0 as datetime)) RecentDate from PLS_Report where ParkLotNo='{0}') as T
	            where ParkLotNo='{0}' and OutDate=RecentDate and  dateadd(second,{4},RecentDate)>='{2}';
	            if @@RowCount=0
                    INSERT INTO PLS_Report (ParkLotNo,Status,InDate,OutDate,CarNo,ImgDataPathIn) VALUES('{0}',{1},'{2}','{3}','{5}','{6}');";

        /// <summary>
        /// InDate is set by the database's getdate(), not by the application clock.
        /// </summary>
        private static readonly string SQL_TEMPLATE_INSERT_REPORTLOG = @"INSERT INTO PLS_ReportLog (ParkLotNo,[Status],InDate,CarNo,ImgDataPathIn) VALUES('{0}',{1},getdate(),'{2}','{3}');";


        public void WriteNotice(int type, string devNo, string msg)
        {
            // msg has its quotes doubled here directly, while devNo goes through EscapeSql, which
            // tolerates null. The timestamp comes from the application clock with milliseconds.
            string sql = string.Format(SQL_TEMPLATE_INSERT_NOTICE, msg.Replace("'", "''"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), EscapeSql(devNo), type);
            using (var db = new DbContext(_conn))
            {
                db.Excute(sql);
            }
        }

        private static readonly string SQL_TEMPLATE_INSERT_NOTICE = @"INSERT INTO [PLS_MonNotice]
                ([Description],[CDateTime],[DevNo],[Type])
                VALUES('{0}','{1}','{2}',{3})";

        #region 系统数据

        public string GetCenterServerAddress()
        {
            using (var db = new DbContext(_conn))
            {
                // Returns whatever GetSingle yields for this Sys_InfoSet item, with no fallback in
                // this method.
                return db.GetSingle<string>("select ItemValue from Sys_InfoSet where SysType='System' and ItemName='BaseServerIpPort'");
            }
        }
        public string GetCenterPrivateKey()
        {
            using (var db = new DbContext(_conn))
            {
                return db.GetSingle<string>("select ItemValue from Sys_InfoSet where SysType='System' and ItemName='PrivateKey'");
            }
        }

        /// <summary>
        /// 获取车满满位时车位诱导灯的亮灯模式:1.闪;2.绿色灯常亮
        /// </summary>
        public int GetParkingLightColorOnFullParking()
        {
            using (var db = new DbContext(_conn))
            {
                int colorMode = 0;
                var data = db.GetSingle<string>("select ItemValue from Sys_InfoSet where SysType='Pls' and ItemName='ParkingLightColorOnFullParking'");
                // An empty or non-numeric setting falls back to 1. A numeric value is returned as
                // is, even outside 1 and 2.
                if (string.IsNullOrEmpty(data) || !int.TryParse(data, out colorMode))
                {
                    colorMode = 1;//默认为：闪烁
                }
                return colorMode;
            }
        }
        /// <summary>
        /// 获取车位诱导在非满位时的灯的亮灯模式:1.闪;2.绿色灯常亮
        /// </summary>
        public int GetParkingLightColorOnUnfullParking()
        {
            using (var db = new DbContext(_conn))
            {
                int colorMode = 0;
                var data = db.GetSingle<string>("select ItemValue from Sys_InfoSet where SysType='Pls' and ItemName='ParkingLightColorOnUnfullParking'");
                // Unlike the full-parking variant, there is no default here. A missing or
                // unparsable value leaves colorMode at 0, because TryParse sets it to 0 on
                // failure.
                int.TryParse(data, out colorMode);
                return colorMode;
            }
        }
        #endregion


        /// <summary>
        /// Return codes: 0 means no group or nothing done, 1 means a plate was bound, 2 means the
        /// binding was removed, and 3 means an exception occurred.
        /// </summary>
        public int UpdateGroupStatusByParkLot(ParkLot pl)
        {
            if (pl == null || string.IsNullOrEmpty(pl.GroupNo))
            {
                return 0;
            }
            else
            {
                int ret = 0;
                // Cleared before any work, so every path that does not bind a plate returns with
                // TempPlateNo and ImgDataPath null.
                pl.TempPlateNo = null;//默认为过期状态
                pl.ImgDataPath = null;
                try
                {
                    // Binding happens only in DevMode 3. An occupied lot takes the first unbound
                    // plate record of its group, and that record is then tied to this lot number.
                    if (Settings.DevMode == 3 && pl.Status == 1)
                    {
                        var records = TordeNia.ParkLotSystem.BLL.PLS_ParkLotGroupStatus.Instance().GetUnbindParkLotList(pl.GroupNo, pl.No);
                        if (records != null && records.Count > 0)
                        {
                            //有可用车牌进行绑定
                            pl.TempPlateNo = records[0].LicensePlateNo;
                            pl.ImgDataPath = records[0].ImgDataPath;
                            TordeNia.ParkLotSystem.BLL.PLS_ParkLotGroupStatus.Instance().UpdateParkLot(records[0].AutoID, pl.No);
                            ret = 1;//绑定成功
                        }
                        else
                        {
                            Log.Debug(string.Format("{0}分组的{1}车位未绑定到车牌。",pl.GroupNo,pl.Name));
                        }
                    }
                    else if (Settings.DevMode == 3 && pl.Status == 0)
                    {
                        //自动解除绑定
                        TordeNia.ParkLotSystem.BLL.PLS_ParkLotGroupStatus.Instance().DeleteByParkLotNo(pl.GroupNo, pl.No);
                        // An empty lot in DevMode 3 has its group binding deleted. Other statuses
                        // or modes fall through and return 0.
                        ret = 2;//成功解除绑定
                    }
                }
                catch(Exception ex)
                {
                    // Any failure in the calls above is logged and reported as 3 instead of being
                    // thrown, with the plate fields cleared again.
                    ret = 3;
                    pl.TempPlateNo = null;
                    pl.ImgDataPath = null;
                    Log.Error(string.Format("{0}分组绑定{1}车位({2})的车牌时出现错误：",pl.GroupNo,pl.Name,pl.StatusName), ex);
                }
                return ret;
            }
        }
    }
}
