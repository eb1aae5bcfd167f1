/*
 * Reads every parking-lot-to-LED pairing from the PLS_ParkLotLed table and returns each pair as a
 * string tuple, giving the data initialization service a lookup of which LED belongs to which lot.
 */
using TordeNia.Common.Data;
using TordeNia.ParkLotSystem.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Server.Services
{
    /// <summary>
    /// 数据初始化服务
    /// </summary>
    public partial class DataCreateService : IDataCreateService
    {
        public IEnumerable<Tuple<string, string>> GetLotLedRelation()
        {
            List<Tuple<string, string>> r = new List<Tuple<string, string>>();
            string sql = @"
                 Select ParkLotNo,LedNo
                  From PLS_ParkLotLed";
            IEnumerable<dynamic> sr = null;
            using (var db = new DbContext(this._conn))
            {
                sr = db.Query(sql);
            }
            foreach (var i in sr)
            {
                // Item1 is the lot number and Item2 the LED number, read from the dynamic rows at
                // runtime; an empty table gives an empty list.
                r.Add(new Tuple<string, string>(i.ParkLotNo, i.LedNo));
            }
            return r;
        }
    }
}
