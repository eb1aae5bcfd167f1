/*
 * Builds a park-info payload as a list of items. Each call to From appends one item. The item's
 * identity comes from LormetecConfig, its total count from realtime stall info, and its other
 * fields take fixed defaults plus a fresh timestamp.
 */
using tordenia.os.Park.Area;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Custom.Lormetec
{
    public class LormetecParkInfoModel {
        public LormetecParkInfoModel() {
            // The list is created here so From can Add without a null check. Assigning null to
            // data_items later would make From throw.
            data_items = new List<LormetecParkInfoItem>();
        }

        private List<LormetecParkInfoItem> info;

        public List<LormetecParkInfoItem> data_items {
            get => info;
            set => info = value;
        }

        /// <summary>
        /// Calling From twice yields two items. A null model throws NullReferenceException at
        /// model.Total, before anything is added.
        /// </summary>
        public void From(AreaRealtimeStallInfo model) {
            LormetecParkInfoItem item = new LormetecParkInfoItem();
            item.park_code = LormetecConfig.ParkCode;
            // item_id takes ParkID, while park_code takes ParkCode.
            item.item_id = LormetecConfig.ParkID;
            item.park_name = LormetecConfig.ParkName;
            
            item.total_count = model.Total;
            // These fields are always sent with fixed values: order count 0, delete flag false,
            // lock flag 0 and enabled_alipay 0.
            item.total_order_count = 0;
            item.delete_flag = false;
            item.lock_flag = 0;
            item.enabled_alipay = 0;
            item. timestamp = DateUtil.CreateTimestamp();
            data_items.Add(item);
        }
    }
    /// <summary>
    /// Plain holder: each snake_case property only reads and writes its private backing field.
    /// </summary>
    public class LormetecParkInfoItem {
        private string _itemId;
        private string _parkCode;
        private string _parkName;
        private int _totalCount;
        private int _totalOrderCount;
        private bool _deleteFlag;
        private int _lockFlag;
        private int _enabledAlipay;
        private long _timestamp;

        public string item_id {
            get => _itemId;
            set => _itemId = value;
        }

        public string park_code {
            get => _parkCode;
            set => _parkCode = value;
        }

        public string park_name {
            get => _parkName;
            set => _parkName = value;
        }

        public int total_count {
            get => _totalCount;
            set => _totalCount = value;
        }

        public int total_order_count {
            get => _totalOrderCount;
            set => _totalOrderCount = value;
        }

        public bool delete_flag {
            get => _deleteFlag;
            set => _deleteFlag = value;
        }

        public int lock_flag {
            get => _lockFlag;
            set => _lockFlag = value;
        }

        public int enabled_alipay {
            get => _enabledAlipay;
            set => _enabledAlipay = value;
        }

        public long timestamp {
            get => _timestamp;
            set => _timestamp = value;
        }
    }
}
