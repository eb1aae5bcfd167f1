/*
 * Builds a parking-space availability payload as a list of items. Each From call appends one item
 * computed from an AreaRealtimeStallInfo, so repeated calls on the same model accumulate entries.
 */
using System.Collections.Generic;
using tordenia.os.Park.Area;

namespace tordenia.os.Custom.Lormetec
{
    public class LormetecParkspaceModel
    {
        private List<LormetecParkspaceItem> _data_items;
        /// <summary>
        /// The list is created here so From can add items without a null check.
        /// </summary>
        public LormetecParkspaceModel()
        {
            this.data_items = new List<LormetecParkspaceItem>();
        }
        
        public List<LormetecParkspaceItem> data_items
        {
            get { return _data_items; }
            set { _data_items = value; }
        }

        /// <summary>
        /// model must be non-null. Negative counts are clamped: TempUsed -3 becomes 0. Available is
        /// copied unclamped.
        /// </summary>
        public void From(AreaRealtimeStallInfo model)
        {
            LormetecParkspaceItem item = new LormetecParkspaceItem();
            item.park_id = LormetecConfig.ParkID;
            item.in_space_count = model.TempUsed<0?0:model.TempUsed;
            item.book_space_count = model.TotalBookingNot < 0 ? 0 : model.TotalBookingNot;
            // The source flag is fixed at 1 for every item.
            item.tc_from = 1;
            // Each item is timestamped when From runs, not when the stall data was collected.
            item.timestamp = Util.DateUtil.CreateTimestamp();
            item.remain_space_count = model.Available;
            this.data_items.Add(item);
        }
    }

    public class LormetecParkspaceItem
    {
        private string _park_id;
        /// <summary>
        /// 停车场 id
        /// </summary>
        public string park_id
        {
            get { return _park_id; }
            set { _park_id = value; }
        }

        private int _in_space_count;
        /// <summary>
        /// 在场车数
        /// </summary>
        public int in_space_count
        {
            get { return _in_space_count; }
            set { _in_space_count = value; }
        }
        
        private int _book_space_count;
        /// <summary>
        /// 预约占用车位
        /// </summary>
        public int book_space_count
        {
            get { return _book_space_count; }
            set { _book_space_count = value; }
        }

        private int _remain_space_count;
        /// <summary>
        /// 剩余车位数
        /// </summary>
        public int remain_space_count
        {
            get { return _remain_space_count; }
            set { _remain_space_count = value; }
        }
        
        private int _tc_from;
        public int tc_from
        {
            get { return _tc_from; }
            set { _tc_from = value; }
        }

        private long _timestamp;
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
       
    }
}
