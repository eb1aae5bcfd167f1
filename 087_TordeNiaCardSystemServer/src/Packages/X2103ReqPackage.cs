namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 下发泊位表数据
    /// </summary>
    public class X2103ReqPackage : ReqPackage
    {
        public X2103ReqPackage()
        {
            Command = 0x2103;
            ReqRes = 0;
            // Six bytes, one for each setter, at the index given in its summary.
            Data = new byte[6];
        }

        /// <summary>
        /// FROM [0]
        /// </summary>
        public byte From { set { Data[0] = value; } }

        /// <summary>
        /// TO [1]
        /// </summary>
        public byte To { set { Data[1] = value; } }

        /// <summary>
        /// BELONG [2]
        /// </summary>
        public byte Belong { set { Data[2] = value; } }

        /// <summary>
        /// TYPE: 0-short stop;1-long stop [3]
        /// </summary>
        public byte Type { set { Data[3] = value; } }

        /// <summary>
        /// 是否带充电桩车位 [4]
        /// </summary>
        public byte IsCharge { set { Data[4] = value; } }

        /// <summary>
        /// 是否在地下车场 [5]
        /// </summary>
        public byte IsBasement { set { Data[5] = value; } }
    }
}
