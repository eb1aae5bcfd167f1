/*
 * Builds data for the parking lot server. It derives a 16-bit controller address from a switch IP
 * and a control-unit IP, wraps or copies detection device records fetched through the BLL
 * singletons, and holds the parking lot query. The list methods are independent and query the BLL
 * again on each call.
 */
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Server.Models;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public partial class DataCreateService:IDataCreateService
    {
        /// <summary>
        /// 获取控制器地址
        /// </summary>
        /// <param name="switchIP">交换机IP</param>
        /// <param name="nodeIP">控制单元IP</param>
        /// <returns></returns>
        public static ushort GetControllerAddress(string switchIP, string nodeIP)
        {
            // Only the low byte of ToIPAddress's result is kept, so higher bits are dropped before
            // any masking.
            ushort nodeIPAddress = (byte)ToIPAddress(nodeIP);
            ushort controllerAddress = 0;
            if (!string.IsNullOrEmpty(switchIP) && switchIP.LastIndexOf(".0") < (switchIP.Length - 2))
            {
                ushort switchIPAddress = (byte)ToIPAddress(switchIP);
                // The switch byte fills the low bits and the node's low nibble fills bits 12–15.
                // For example, switch byte 5 and node byte 0x23 give 5 + (3<<12) = 0x3005.
                controllerAddress = (ushort)((switchIPAddress & 0xff) + ((nodeIPAddress & 0xf) << 12));
            }
            else
            {
                controllerAddress = (ushort)(nodeIPAddress & 0xff);
            }
            return controllerAddress;
        }
        public IEnumerable<ParkLotDetectionDevEx> CreateParkLotDetectionDev()
        {
            var parkLotDets = new List<ParkLotDetectionDevEx>();
            //获取所有检测器
            var parklotDetDevs = BLL.PLS_ParkLotDetectionDev.Instance().GetList();
            foreach (var det in parklotDetDevs)
            {
                // Each BLL record is wrapped in an Ex object, in the same order and count.
                var detEx = new ParkLotDetectionDevEx(det);
                parkLotDets.Add(detEx);
            }
            return parkLotDets;
        }
        public IEnumerable<Entity.PLS_ParkLotDetectionDevItem> CreateParkLotDetectionDevItem()
        {
            var items = new List<Entity.PLS_ParkLotDetectionDevItem>();
            var parklotDevsItems = BLL.PLS_ParkLotDetectionDevItem.Instance().GetListAll();
            foreach (var item in parklotDevsItems)
            {
                items.Add(item);
            }
            return items;
        }
        /// <summary>
        /// The left joins keep lots that have no probe or status row. In that case SubAddress and
        /// Status become -1, the dates become datetime 0, and IOFlag becomes 2.
        /// </summary>
        static readonly string SQL_QUERY_PARKLOTS = @"Select A.MapNo
	            ,A.ParkLotNo as [No]
	            ,A.ParkLotName as Name
	            ,A.ParkLotHeight as Height
	            ,A.ParkLotWidth as Width
	            ,A.ParkLotX as X
	            ,A.ParkLotY as Y
	            ,A.ParkLotAngle as Angle
	            ,A.PlateNo
	            ,isnull(B.NodePlace,-1) as SubAddress
	            ,B.NodeNo as ControllerNo
	            ,A.AreaNo
	            ,isnull(C.[Status],-1) as [Status] 
                ,isnull(C.InDate,cast( 0 as Datetime)) as InDate
	            ,isnull(C.IOFlag,2) as IOFlag --默认无车
	            ,isnull(C.StatusUpdateTime,cast(0 as datetime)) as StatusUpdateTime
	            ,A.GroupNo
	            ,A.DetectionDevType,A.ParkLotType
            From PLS_ParkLotInfo A
            LEFT JOIN PLS_ProbeInfo B ON A.ProbeNo=B.ProbeNo
            left join Pls_ParklotStatus C on A.ParkLotNo=C.ParkLotNo";
    }
}
