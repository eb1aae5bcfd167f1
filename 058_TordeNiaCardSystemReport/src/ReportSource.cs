/*
 * Bundles a report's data table, an optional totals row, the total record count and the settings
 * for paging and the sequence-number column. All three constructors chain to the widest one. It
 * creates an empty TextFields collection, turns ShowSeqNo on and sets SeqNoDisplay to 序号, while
 * UsePage stays false until a caller sets it. Source, Count and TextFields can only be assigned
 * inside the class.
 */
using System;
using System.Data;

namespace TordeNia.CardSystem.Report
{
    /// <summary>
    /// 报表数据源
    /// </summary>
    public class ReportSource
    {
        private ReportTextFieldCollection _textFields;
        private DataTable _source;
        private DataRow _totals;
        private Boolean _usePage;
        private long _count;
        private bool _showSeqNo;
        private string _seqNoDisplay;

        /// <summary>
        /// One shared instance with a null Source and a count of 0. Every user sees any change made
        /// to its public setters or to its TextFields contents.
        /// </summary>
        public static readonly ReportSource Empty = new ReportSource(null) {Count = 0, UsePage = false};

        /// <summary>
        /// 静态文本域集合，用于填充报表标题、创建日期等信息
        /// </summary>
        public ReportTextFieldCollection TextFields
        {
            get { return _textFields; }
            private set { _textFields = value; }
        }

        /// <summary>
        /// 报表数据源
        /// </summary>
        public DataTable Source
        {
            get { return _source; }
            private set { _source = value; }
        }
        /// <summary>
        /// 报表数据的总和，用于统计类
        /// </summary>
        public DataRow Totals
        {
            get { return _totals; }
            set { _totals = value; }
        }

        /// <summary>
        /// 是否分页
        /// </summary>
        public bool UsePage
        {
            get { return _usePage; }
            set { _usePage = value; }
        }

        /// <summary>
        /// 当UsePage为true时有效，总的记录数
        /// </summary>
        public long Count
        {
            // When paging, this is the total matching record count, while Source holds only the
            // current page.
            get { return _count; }
            private set { _count = value; }
        }

        /// <summary>
        /// 是否显示序号列，默认为true
        /// </summary>
        public bool ShowSeqNo
        {
            get { return _showSeqNo; }
            set { _showSeqNo = value; }
        }

        /// <summary>
        /// 序号列的列名
        /// </summary>
        public string SeqNoDisplay
        {
            get { return _seqNoDisplay; }
            set { _seqNoDisplay = value; }
        }

        /// <summary>
        /// Chains with no totals row and a count of 0.
        /// </summary>
        public ReportSource(DataTable dataTable)
            : this(dataTable,null)
        { }

        public ReportSource(DataTable dataTable, DataRow totals)
            : this(dataTable,totals,0)
        { }

        /// <summary>
        /// UsePage is not set here, so it stays false unless the caller sets it in an object
        /// initializer.
        /// </summary>
        public ReportSource(DataTable dataTable, DataRow totals, long count)
        {
            //初始化报表标题对象
            TextFields = new ReportTextFieldCollection();
            //报表数据
            Source = dataTable;
            //统计行数据
            Totals = totals;
            //总记录数
            Count = count;
            //显示序号
            ShowSeqNo = true;
            //序号列名
            SeqNoDisplay = "序号";
        }
    }
}
