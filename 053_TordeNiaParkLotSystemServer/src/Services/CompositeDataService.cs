/*
 * Extends DataService so that parking-lot status also drives the dynamic-state rows of monitor
 * devices with TypeID 1. InitDynamicStatus resets those rows before the base reset runs.
 * UpdateDynamicStatus runs the base update, then copies each lot's status and time onto the device
 * mapped to it. The lot-to-device map is built lazily once from CreateParkLots and the device
 * table. GetLastParkOutLotStatus reads exit plates, using _lastParkOutID to continue from the
 * highest CardInOutID already returned.
 */
using TordeNia.Common.Data;
using TordeNia.ParkLotSystem.DAL;
using TordeNia.ParkLotSystem.Server.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace TordeNia.ParkLotSystem.Server.Services
{
    /// <summary>
    /// Composite DVR + 道闸
    /// </summary>
    public class CompositeDataService : DataService
    {
        /// <summary>
        /// Static, so every instance shares one map, built on first use; the shown code never
        /// clears it.
        /// </summary>
        static IDictionary<string, string> _maps;


        /// <summary>
        /// 构造
        /// </summary>
        public CompositeDataService(string conn)
            : base(conn)
        { }


        public override void InitDynamicStatus()
        {
            // Removes the dynamic-state rows of every TypeID 1 device by joining on DevNo.
            string sql = @"DELETE PLS_MonDeviceDynamicState
                    From 
                    (	
	                    SELECT DevNo  FROM PLS_MonDeviceInfo
	                    WHERE TypeID=1
                    ) T
                    Where T.DevNo=PLS_MonDeviceDynamicState.DevNo;";

            // Recreates one row per such device with StateID -1 and the 1970 time, so the later
            // UPDATE by DevNo always has a row to change.
            sql += @"INSERT INTO PLS_MonDeviceDynamicState 
                    (DevNo,StateID,IsPrimary,LMDateTime) 
                SELECT DevNo,-1 StateID,1 IsPrimary,'1970-1-1' LMDateTime 
                FROM PLS_MonDeviceInfo 
                WHERE TypeID=1;";

            using (var dbContext = new DbContext(_conn))
            {
                dbContext.Excute(sql);
            }

            base.InitDynamicStatus();
        }


        protected IDictionary<string, string> Maps
        {
            get
            {
                // Lazy build without locking; a map found empty is cached too and not retried.
                if (_maps == null)
                {
                    var pubinfs = GetPubDevs();
                    // Count() enumerates the iterator once and the join enumerates it again, so
                    // the device query runs twice.
                    if (pubinfs == null || pubinfs.Count() == 0)
                    {
                        _maps = new Dictionary<string, string>();
                    }
                    else
                    {
                        // Anonymous-type keys compare by property name and value, hence the int
                        // casts on both sides so the Address values compare equal.
                        var ret = (from lot in CreateParkLots()
                                   join pub in pubinfs
                                   on new { Address = (int)lot.Address, SubAddress = lot.SubAddress } 
                                   equals new { Address = (int)pub.Address, SubAddress = (int)pub.PartAddress }
                                   select new
                                   {
                                       LotNo = lot.No,
                                       DevNo = (string)pub.DevNo
                                   });

                        // ToDictionary throws if two devices match the same lot number.
                        _maps = ret.ToDictionary(i => i.LotNo, i => i.DevNo);
                    }
                }

                return _maps;
            }
        }


        IEnumerable<dynamic> GetPubDevs()
        {
            // A nonzero node address is packed as address*4096+nodeaddress, e.g. address 2 and
            // node 5 give 8197; otherwise the plain address is used.
            var sql = @"select DevNo,DevName,
                (case when isnull(nodeaddress,0)=0 then address 
                else address * 16*256+nodeaddress end) Address,
                PartAddress 
                from PLS_MonDeviceInfo where typeid=1 ";

            IEnumerable<dynamic> devs = Enumerable.Empty<dynamic>();
            using (var dbContext = new DbContext(_conn))
            {
                devs = dbContext.Query(sql);
            }

            foreach (var d in devs)
            {
                // Being an iterator, nothing runs until enumeration; each device row becomes an
                // object with DevNo, Address and PartAddress.
                yield return new { DevNo = d.DevNo, Address = d.Address, PartAddress = d.PartAddress };
            }
        }


        public override void UpdateDynamicStatus(IEnumerable<ParkLot> pls)
        {
            base.UpdateDynamicStatus(pls);

            string sqlTemplate = "UPDATE PLS_MonDeviceDynamicState SET StateID=@StateID,LMDateTime=@LMDateTime WHERE DevNo=@DevNo";

            using (var dbcontext = new DbContext(_conn))
            {
                string devNo, sql;
                foreach (var lot in pls)
                {
                    devNo = null;
                    // Lots with no mapped device are skipped.
                    if (Maps.TryGetValue(lot.No, out devNo))
                    {
                        sql = sqlTemplate;
                        // Null status or time is sent as DBNull.
                        DbHelperSQL.ExecuteSql(sql,
                            new SqlParameter("@StateID", (object)lot.Status ?? DBNull.Value),
                            new SqlParameter("@LMDateTime", (object)lot.UpdateTime ?? DBNull.Value),
                            new SqlParameter("@DevNo", (object)devNo ?? DBNull.Value));
                    }
                }
            }
        }


        /// <summary>
        /// 获取上次出场
        /// </summary>
        public override IEnumerable<LotStatus> GetLastParkOutLotStatus()
        {
            List<LotStatus> lots = new List<LotStatus>();

            // Matching OutDateTime to LeaveDateTime keeps only the detail row of the final exit;
            // blank plates are excluded and Status is always 0.
            var sql = @"Select a.OutLicensePlate No,0 as Status,a.CardInOutID,a.Photo_Out as OutPhoto 
                             From Park_InOutDataDetail a, Park_InOutData b
                            where isnull(a.OutLicensePlate,'')<>'' and a.OutDateTime=b.LeaveDateTime and a.CardInOutID=b.CardInOutID";

            if (_lastParkOutID == 0)
            {
                // First call looks back QueryParkOutInterval minutes plus 10 seconds, e.g. 5
                // minutes gives 310 seconds.
                sql += string.Format(" and a.OutDateTime>=DATEADD(ss,-{0},GETDATE())", Settings.QueryParkOutInterval * 60 + 10);
            }
            else
            {
                // Later calls return only records newer than the last one seen.
                sql += string.Format(" and a.CardInOutID>{0}", _lastParkOutID);
            }

            using (var dbContext = new DbContext(_conn))
            {
                var datas = dbContext.Query(sql);
                if (datas != null)
                {
                    foreach (dynamic data in datas)
                    {
                        var lot = new LotStatus()
                        {
                            No = data.No,
                            Status = data.Status,
                            ImgDataPath = data.OutPhoto
                        };

                        lots.Add(lot);

                        // set last out id                        
                        if (data.CardInOutID > _lastParkOutID)
                        {
                            _lastParkOutID = data.CardInOutID;
                        }
                    }
                }
            }

            return lots;
        }


    }
}
