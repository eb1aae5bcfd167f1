/*
 * Builds on Bbase to reach the detection device item data-access object by class name, and adds
 * lookups by device number, by map and by parking lot number. Each query puts the value into a
 * quoted literal with single quotes doubled, and sorts by Lane. GetUsePort turns a device's items
 * into a sorted list of their Lane numbers.
 */
using System;
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// 业务逻辑类 </summary>
    public class PLS_ParkLotDetectionDevItem : Bbase<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem, IPLS_ParkLotDetectionDevItem>
    {
        public static PLS_ParkLotDetectionDevItem Instance()
        {
            // The base constructor passes this string to DataAccess.CreateT to select the DAL
            // object.
            return new PLS_ParkLotDetectionDevItem("PLS_ParkLotDetectionDevItem");
        }

        public PLS_ParkLotDetectionDevItem(string classname) :base(classname)
        {

        }

        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem> GetListForDevNo(string DevNo)
        {
            int RecordCount = 0;
            // Fetches all items in one page of int.MaxValue rows; a null DevNo becomes an empty
            // literal.
            return GetList(int.MaxValue, 1, string.Format("where DevNo='{0}' ", (DevNo ?? string.Empty).Replace("'", "''")), " order by Lane ", ref RecordCount);
        }

        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem> GetListForMapNo(string MapNo)
        {
            int RecordCount = 0;
            // Selects items whose device belongs to the given map, through a subquery on
            // PLS_ParkLotDetectionDev.
            return GetList(int.MaxValue, 1, string.Format("where DevNo in (select DevNo from PLS_ParkLotDetectionDev where MapNo='{0}' ) ", (MapNo ?? string.Empty).Replace("'", "''")), " order by Lane ", ref RecordCount);
        }

        public static System.Collections.Generic.List<int> GetUsePort(string DevNo)
        {
            System.Collections.Generic.List<int> ports = new System.Collections.Generic.List<int>();
            // Static, so it creates a new instance on each call to run the query.
            var models = PLS_ParkLotDetectionDevItem.Instance().GetListForDevNo(DevNo);
            foreach (var item in models)
            {
                // Duplicates are kept, so two items on Lane 3 give [3, 3].
                ports.Add(item.Lane);
            }
            //从小到大排序
            ports.Sort();
            return ports;
        }

        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem GetModelByParklotNo(string ParklotNo)
        {
            int RecordCount = 0;
            System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem> Items = GetList(1, 1, string.Format("where ParklotNo='{0}' ", (ParklotNo ?? string.Empty).Replace("'", "''")), " order by Lane ", ref RecordCount);
            // RecordCount is the DAL's total match count, not the page size. With two matching
            // rows the method returns null even though the page holds one item.
            if (RecordCount == 1)
            {
                return Items[0];
            }
            else return null;
        }
    }
}
