/*
 * Plain entity for a monitored device type: its ids, parent id, name, dependent module ids and a
 * typical picture kept both as raw bytes and as a stored path. Unlike DeviceBase it has no
 * DataContract attributes, and its properties are bare field wrappers with no validation.
 */
namespace tordenia.os.Pub.MonDeviceType
{
    /// <summary>
    /// 设备类型实体类
    /// 监控设备类型
    /// </summary>
    public class MonDeviceTypeModel
    {
        /// <summary>
        /// 自动ID
        /// </summary>
        private int autoID;
        public int AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }
        /// <summary>
        /// 类型ID
        /// </summary>
        private int typeID;
        /// <summary>
        /// 父ID
        /// </summary>
        private int pID;

        public int PID
        {
            get { return pID; }
            set { pID = value; }
        }

        public int TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }
        /// <summary>
        /// 类型名称
        /// </summary>
        private string typeName;

        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
        /// <summary>
        /// 依赖的功能模块
        /// </summary>
        private string moduleIDS;

        /// <summary>
        /// All module ids sit in one string; this class sets no separator or format for several of
        /// them.
        /// </summary>
        public string ModuleIDS
        {
            get { return moduleIDS; }
            set { moduleIDS = value; }
        }
        /// <summary>
        /// 典型的实物图片数据
        /// </summary>
        private byte[] imgData;

        /// <summary>
        /// The getter returns the same array instance the setter received, so a caller that changes
        /// the array changes the model too.
        /// </summary>
        public byte[] ImgData
        {
            get { return imgData; }
            set { imgData = value; }
        }
        /// <summary>
        /// 典型实物图片存放的路径
        /// </summary>
        private string imgPath;

        /// <summary>
        /// ImgPath and ImgData are stored independently; nothing keeps the path and the bytes
        /// consistent.
        /// </summary>
        public string ImgPath
        {
            get { return imgPath; }
            set { imgPath = value; }
        }

    }
}
