/*
 * Business-layer wrapper for floor-bind-card records that forwards saves, reads and paged queries
 * to a data-access object from the factory. The Hashtable overload of GetList builds the order-by
 * clause itself from a field name and a direction. It stores the page under 'data' and the total
 * count under 'total'.
 */
using System;
using System.Collections.Generic;
using MELTERIA.Factory;
using MELTERIA.Interface;
using MELTERIA.Entity;
using System.Collections;
using System.Text.RegularExpressions;
namespace MELTERIA.BLL
{
    public class Pub_ExamineFloorBindCard
    {
        public static Pub_ExamineFloorBindCard Instance()
        {
            return new Pub_ExamineFloorBindCard();
        }
        private readonly IPub_ExamineFloorBindCard dal = DataAccess.CreatePub_ExamineFloorBindCard();
        public Pub_ExamineFloorBindCard()
        { }
        public Int64 Add(MELTERIA.Entity.Pub_ExamineFloorBindCard model)
        {
            return dal.Add(model);
        }

        public bool Update(MELTERIA.Entity.Pub_ExamineFloorBindCard model)
        {
            return dal.Update(model);
        }
        
        public MELTERIA.Entity.Pub_ExamineFloorBindCard GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }

        public IList<MELTERIA.Entity.Pub_ExamineFloorBindCard> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            Hashtable ht = new Hashtable();
            // A sort field is used only if, after trimming, it starts with a letter or underscore
            // and holds only letters, digits, underscores and dots, e.g. 'a.CreateTime'. Any other
            // value, or an empty one, sends an empty order clause.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField.Trim(), @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                // Direction is 'desc' only for a case-insensitive 'desc'; null or any other text
                // gives 'asc'.
                string direction = (sortOrder != null && sortOrder.Trim().Equals("desc", StringComparison.OrdinalIgnoreCase)) ? "desc" : "asc";
                sortOrder = " order by " + sortField.Trim() + " " + direction;
            }
            else
            {
                sortOrder = "";
            }
            IList<MELTERIA.Entity.Pub_ExamineFloorBindCard> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", list);
            // When the data layer returns null, the table holds only the 'data' key and no 'total'
            // key.
            if (list != null)
                ht.Add("total", RecordCount);
            return ht;
        }
    }
}
