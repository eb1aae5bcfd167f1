/*
 * Loads the park lot server's lookup data (areas, park lot groups, maps and floor categories) and
 * copies each row into a server model object. The results are returned as lists. Areas, maps and
 * categories each open a DbContext on the shared _conn and run a SQL query inside it. The rows are
 * then mapped field by field through dynamic access. Groups come from the BLL singleton instead of
 * SQL. A static helper packs a dotted IPv4 string into an unsigned integer.
 */
using TordeNia.Common.Data;
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Interface;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;
using System;
using System.Collections;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public partial class DataCreateService : IDataCreateService
    {
        public IEnumerable<Area> CreateAreas()
        {
            var list = new List<Area>();            
            // Distinct applies to the whole No, Name and MapNo triple, so an area number stored
            // with two different names or maps produces two Area entries.
            var sql = @"
                Select distinct AreaNo No,AreaName Name,MapNo 
                From PLS_AreaInfo
            ";

            IEnumerable<dynamic> res = null;
            using (var db = new DbContext(_conn))
            {
                res = db.Query(sql);
            }
            foreach (var data in res)
            {
                var item = new Area();
                item.No = data.No;
                item.Name = data.Name;
                item.MapNo = data.MapNo;
                list.Add(item);
            }            
            return list;
        }

        public IEnumerable<ParkLotGroup> CreateParkLotGroups()
        {
            var list = new List<ParkLotGroup>();
            // Group rows come from the BLL layer rather than a direct query; GroupNo and GroupName
            // become No and Name.
            var l = TordeNia.ParkLotSystem.BLL.PLS_ParkLotGroupInfo.Instance().GetList("");
            foreach (var data in l)
            {
                var item = new ParkLotGroup();
                item.No = data.GroupNo;
                item.Name = data.GroupName;
                item.AreaNo = data.AreaNo;
                list.Add(item);
            }
            return list;
        }

        public IEnumerable<Map> CreateMaps()
        {
            var list = new List<Map>();
            // The LEFT JOIN keeps maps whose PID has no matching PLS_List row; for those, CID is
            // null and CategoryID receives null.
            var sql = @"
                Select A.MapNo No,A.MapName Name,A.MapPath Path,A.ImgData ImageData,A.ColumnNumber,
	                B.CID
                FROM PLS_MapInfo A
                LEFT JOIN PLS_List B ON A.PID=B.AutoID
            ";
            IEnumerable<dynamic> res = null;
            using (var db = new DbContext(_conn))
            {
                res = db.Query(sql);
            }
            foreach (var data in res)
            {
                var item = new Map();
                item.No = data.No;
                item.Name = data.Name;
                item.Path = data.Path;
                item.ImageData = data.ImageData;

                // A null ColumnNumber leaves the Map's default value untouched instead of
                // assigning null.
                if (data.ColumnNumber != null) 
                {
                    item.ColumnNumber = data.ColumnNumber;
                }
                item.CategoryID = data.CID;
                list.Add(item);
            }
            return list;
        }

        public IEnumerable<Category> CreateCategories()
        {
            var list = new List<Category>();
            // Only categories coded 'Floor' that appear as a CID in PLS_List are returned, highest
            // OrderNum first; a category listed several times in PLS_List appears once per
            // listing.
            var sql = @"
                 Select A.AutoID ID,A.PID,A.FullName Name
                FROM PLS_Category A
                INNER JOIN PLS_List B ON A.AutoID=B.CID
                WHERE A.Code='Floor'
                Order By A.OrderNum Desc
            ";
            IEnumerable<dynamic> res=null;
            using (var db = new DbContext(_conn))
            {
                res=db.Query(sql);
            }
            foreach (var data in res)
            {                                
                var item = new Category();
                item.ID =(int)data.ID;
                item.Name = data.Name;
                item.PID =data.PID ;                
                list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// Packs the address big-endian, with the first octet in the high byte; blank input or
        /// anything not split into exactly four parts returns 0.
        /// </summary>
        public static uint ToIPAddress(string ipAddress)
        {
            if (string.IsNullOrWhiteSpace(ipAddress)) return 0;
            string[] ipArray = ipAddress.Split('.');
            if (ipArray == null || ipArray.Length != 4)
            {
                return 0;
            }

            uint address = 0;
            byte[] ipNums = new byte[4];
            // A part that fails to parse as 0 to 255 stays 0 instead of rejecting the address, so
            // "10.x.0.1" becomes 10.0.0.1.
            byte.TryParse(ipArray[0],out ipNums[0]);
            byte.TryParse(ipArray[1], out ipNums[1]);
            byte.TryParse(ipArray[2], out ipNums[2]);
            byte.TryParse(ipArray[3], out ipNums[3]);
            for (int i = 0; i < 4; i++)
            {
                address += (uint)ipNums[i] << ((3 - i) * 8);
            }

            return address;
        }
    }
}
