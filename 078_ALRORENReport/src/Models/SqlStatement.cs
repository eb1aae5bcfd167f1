/*
 * Holds a SQL statement's CTE and body text plus an ordered list of sort fields, which it renders
 * as comma-separated "field direction" pairs.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace ALROREN.Report.Models
{
    /// <summary>
    /// Sql描述
    /// </summary>
    public class SqlStatement
    {
        private List<KeyValuePair<string, string>> _orders;

        public string CTE { get; set; }
        public string Body { get; set; }

        public SqlStatement()
        {
            _orders = new List<KeyValuePair<string, string>>();
        }

        public void AddOrder(string field, string order = "ASC")
        {
            // The direction is checked case-insensitively, so "desc" passes, but it is stored as
            // given; any other value throws with the field named in the message.
            if (string.Compare(order, "ASC", true) != 0 && string.Compare(order, "DESC", true) != 0)
                throw new Exception(string.Format("{0}字段排序关键字错误", field));
            _orders.Add(new KeyValuePair<string, string>(field, order));
        }

        public string GenOrder()
        {
            return GenOrder(_orders);
        }

        public string GenOrder(IEnumerable<KeyValuePair<string, string>> orders)
        {
            StringBuilder sb = new StringBuilder();
            string split = string.Empty;
            // The separator is empty before the first pair, so [(Name, ASC), (Id, DESC)] yields
            // "Name ASC,Id DESC", and an empty list yields an empty string.
            foreach (KeyValuePair<string, string> order in orders)
            {
                sb.Append(split);
                sb.AppendFormat("{0} {1}", order.Key, order.Value);
                split = ",";
            }
            return sb.ToString();
        }
    }
}
