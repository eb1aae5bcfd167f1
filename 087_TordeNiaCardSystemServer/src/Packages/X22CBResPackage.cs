/*
 * Reads the eight card switch bytes at the offsets X224BReqPackage writes: the first value of
 * channels 1 to 4 in bytes 0 to 3, the second in bytes 4 to 7.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 查询卡开关值回应帧
    /// </summary>
    public class X22CBResPackage : ResPackage
    {
        public X22CBResPackage() { }

        /// <summary>
        /// Getters widen the stored byte to int, so values run 0 to 255, and a payload shorter than
        /// eight bytes throws on access.
        /// </summary>
        public int Channel1KxAddress1
        {
            get { return Data[0]; }

        }

        public int Channel1KxAddress2
        {
            get { return this.Data[4]; }
        }

        public int Channel2KxAddress1
        {
            get { return this.Data[1]; }
        }

        public int Channel2KxAddress2
        {
            get { return this.Data[5]; }
        }

        public int Channel3KxAddress1
        {
            get { return this.Data[2]; }
        }

        public int Channel3KxAddress2
        {
            get { return this.Data[6]; }
        }

        public int Channel4KxAddress1
        {
            get { return this.Data[3]; }
        }

        public int Channel4KxAddress2
        {
            get { return this.Data[7]; }
        }
    }
}
