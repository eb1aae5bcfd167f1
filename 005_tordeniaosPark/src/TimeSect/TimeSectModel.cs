/*
 * Holds a named group of weekly time sections, with audit stamps and a list of per-day detail
 * rows, and renders that list as a compact text code through ToString.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Park.TimeSect
{
    /// <summary>
    /// TimeSectModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class TimeSectModel
    {
        public int GroupID {
            set { groupID = value; }
            get { return groupID; }
        }

        public string GroupName {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// 备注说明
        /// </summary>
        public string Remark {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// 创建者
        /// </summary>
        public int CreateOperID {
            get { return createOperID; }
            set { createOperID = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate {
            get { return createDate; }
            set { createDate = value; }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public int UpdateOperID {
            get { return updateOperID; }
            set { updateOperID = value; }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public DateTime UpdateDate {
            get { return updateDate; }
            set { updateDate = value; }
        }

        public System.Collections.Generic.List<TimeSectDetailModel> Details {
            get { return details; }
            set { details = value; }
        }

        /// <summary>
        /// Each detail contributes its WeekNo and then, for each of slots 1 to 7 whose Start is not
        /// empty according to DateUtil.IsEmpty, a comma followed by the start and end as HHmm with
        /// no separator. Details are joined by ';'. For example, WeekNo 1 with 08:00-12:00 and
        /// 14:00-18:00, then WeekNo 2 with 09:00-17:00, gives "1,08001200,14001800;2,09001700".
        /// Null or empty Details gives an empty string.
        /// </summary>
        public override string ToString() {
            if (Details == null || Details.Count == 0) {
                return string.Empty;
            }

            string s = string.Empty;
            foreach (var item in Details) {
                // The ';' is added only when something is already written, so none precedes the
                // first detail.
                if (!string.IsNullOrEmpty(s)) {
                    s += ";";
                }
                s += item.WeekNo;
                if (!DateUtil.IsEmpty(item.Start1)) {
                    // Only the Start is tested; the matching End is printed as it is.
                    s = s + "," + item.Start1.ToString("HHmm") + item.End1.ToString("HHmm");
                }
                if (!DateUtil.IsEmpty(item.Start2)) {
                    s = s + "," + item.Start2.ToString("HHmm") + item.End2.ToString("HHmm");
                }
                if (!DateUtil.IsEmpty(item.Start3)) {
                    s = s + "," + item.Start3.ToString("HHmm") + item.End3.ToString("HHmm");
                }
                if (!DateUtil.IsEmpty(item.Start4)) {
                    s = s + "," + item.Start4.ToString("HHmm") + item.End4.ToString("HHmm");
                }
                if (!DateUtil.IsEmpty(item.Start5)) {
                    s = s + "," + item.Start5.ToString("HHmm") + item.End5.ToString("HHmm");
                }
                if (!DateUtil.IsEmpty(item.Start6)) {
                    s = s + "," + item.Start6.ToString("HHmm") + item.End6.ToString("HHmm");
                }
                if (!DateUtil.IsEmpty(item.Start7)) {
                    s = s + "," + item.Start7.ToString("HHmm") + item.End7.ToString("HHmm");
                }
            }
            return s;
        }

        #region Model
        private int groupID;
        private string groupName;
        private string remark;
        private int createOperID;
        /// <summary>
        /// createDate and updateDate default to DateTime.MinValue, and the operator IDs to 0, until
        /// set.
        /// </summary>
        private DateTime createDate;
        private int updateOperID;
        private DateTime updateDate;
        /// <summary>
        /// Null until assigned; ToString treats null the same as an empty list.
        /// </summary>
        private System.Collections.Generic.List<TimeSectDetailModel> details;
        #endregion Model
    }
}
