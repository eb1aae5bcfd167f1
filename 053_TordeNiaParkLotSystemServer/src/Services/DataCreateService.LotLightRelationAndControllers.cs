/*
 * Reads parking-lot configuration from the database and turns it into in-memory objects:
 * berth-to-light number pairs, controllers from PLS_NodeInfo, and switches from PLS_SwitchInfo.
 * Each method opens its own DbContext on the shared connection string, runs one fixed query, and
 * maps each dynamic row into a new list. Switches named '0' are left out of the switch list, and
 * controllers attached to such a switch get a null SwitchNo, so neither list refers to those
 * switches.
 */
using TordeNia.Common;
using TordeNia.Common.Data;
using TordeNia.ParkLotSystem.Server.Models;
using System;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public partial class DataCreateService : IDataCreateService
    {
        /// <summary>
        /// 泊位编号与车位灯编号的对应关系
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Tuple<string, string>> GetLotLightRelation()
        {
            List<Tuple<string, string>> data = new List<Tuple<string, string>>();

            string sql = @"
                 Select ParkLotNo,ParkingLightNo
                  From PLS_ParkLotLight";
            IEnumerable<dynamic> list = null;
            using (DbContext db = new DbContext(this._conn))
            {
                list = db.Query(sql);
            }

            // Each row becomes one pair with the berth number first; duplicate rows in the table
            // are kept as separate pairs.
            foreach (var i in list)
            {
                data.Add(new Tuple<string, string>(i.ParkLotNo, i.ParkingLightNo));
            }

            return data;
        }

        /// <summary>
        /// 生成控制器
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Controller> CreateControllers()
        {
            List<Controller> data = new List<Controller>();
            // A controller whose switch row has SwitchName 0 gets a null SwitchNo; with no
            // matching switch row the left join leaves SwitchName null, the case falls to else,
            // and the controller keeps its own SwitchNo.
            string sql = @"
                Select A.AutoID ID, A.NodeNo No,A.NodeName Name,A.MapNo,A.NodeIP IP,
	                (case B.SwitchName when 0 then null else A.SwitchNo end) SwitchNo
                  From PLS_NodeInfo A
                  Left Join PLS_SwitchInfo B on A.SwitchNo=B.SwitchNo
            ";
            IEnumerable<dynamic> list = null;
            using (DbContext db = new DbContext(this._conn))
            {
                list = db.Query(sql);
            }

            foreach (var i in list)
            {
                Controller c = new Controller();
                c.ID = i.ID;
                c.No = i.No;
                c.Name = i.Name;
                c.MapNo = i.MapNo;
                c.SwitchNo = i.SwitchNo;
                // The IP column is converted by ToIPAddress and the result is cast to byte for
                // Addr.
                c.Addr = (byte)ToIPAddress(i.IP); //ipaddress
                data.Add(c);
            }

            return data;
        }

        /// <summary>
        /// 生成交换机
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Switch> CreateSwitches()
        {
            List<Switch> data = new List<Switch>();
            // The filter matches the case in CreateControllers, which nulls SwitchNo for these
            // same switches.
            string sql = @"
                Select SwitchNo No,SwitchName Name,SwitchIP IP
                From PLS_SwitchInfo
                WHERE SwitchName <>'0'
            ";
            IEnumerable<dynamic> list = null;
            using (DbContext db = new DbContext(this._conn))
            {
                list = db.Query(sql);
            }

            foreach (var i in list)
            {
                Switch c = new Switch();
                c.No = i.No;
                c.Name = i.Name;
                c.Addr = (byte)ToIPAddress(i.IP); //ipaddress
                data.Add(c);
            }

            return data;
        }
    }
}
