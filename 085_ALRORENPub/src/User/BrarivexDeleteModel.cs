namespace ALROREN.Pub.User
{
    /// <summary>
    /// 门岗机需要删除的数据数据模型
    /// </summary>
    public class BrarivexDeleteModel
    {
        /// <summary>
        /// 数据编号
        /// </summary>
        private string _id;
        /// <summary>
        /// 数据编号(如：临时用户编号,亲友用户编号)
        /// </summary>
        public string Id
        {
            // Holds the number of the user or record to delete, of the kind given by Type.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 数据类型(2位)
        /// <para>01: 临时用户 02: 亲友用户 03: 用户信息变更 04: 固定卡变更 06: 制式变更 09: 系统配置变更</para>
        /// <para>(请参照通讯协议中的类型)</para>
        /// </summary>
        private int _type;
        /// <summary>
        /// 数据类型(2位)
        /// <para>01: 临时用户 02: 亲友用户 03: 用户信息变更 04: 固定卡变更 06: 制式变更 09: 系统配置变更</para>
        /// <para>(请参照通讯协议中的类型)</para>
        /// </summary>
        public int Type
        {
            // Stored as an int, so the two-digit codes lose their leading zero, e.g. 01 is held as
            // 1.
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BrarivexDeleteModel()
        {

        }
    }
}
