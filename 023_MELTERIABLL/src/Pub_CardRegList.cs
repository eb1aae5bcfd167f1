/*
 * Business layer for Pub_CardRegList. It deletes all rows for one device and reads paged rows,
 * either as a typed list or as a Hashtable whose "data" and "total" keys are filled after
 * BuildOrderBy checks the sort input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;
namespace MELTERIA.BLL
{
    public class Pub_CardRegList
    {
        public static Pub_CardRegList Instance()
        {
            return new Pub_CardRegList();
        }
        private readonly IPub_CardRegList dal = DataAccess.CreatePub_CardRegList();

        /// <summary>
        /// Removes every registration row for DeviceID in one dal call. Nothing is returned, so the
        /// caller cannot tell how many rows were removed.
        /// </summary>
        public void DeleteByDeviceID(int DeviceID)
        {
            dal.DeleteByDeviceID(DeviceID);
        }
      
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.Pub_CardRegList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// Returns "" for a blank field, otherwise " order by " plus the trimmed field and order. A
        /// field with characters outside word characters, dots and brackets throws, as does an
        /// order other than asc or desc, before any query is built.
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            sortField = sortField.Trim();
            if (!Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("sortField");
            }
            sortOrder = (sortOrder ?? string.Empty).Trim();
            if (sortOrder.Length > 0 && !sortOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) && !sortOrder.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("sortOrder");
            }
            return " order by " + sortField + " " + sortOrder;
        }

        /// <summary>
        /// The sort fragment replaces the raw sortOrder before the dal call. "data" is always set,
        /// even to null, but "total" only when the list exists.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            var ht = new Hashtable();

            sortOrder = BuildOrderBy(sortField, sortOrder);
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }
    }
}
