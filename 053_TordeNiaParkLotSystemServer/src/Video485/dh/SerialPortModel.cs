/*
 * Enums for serial port settings: port type, parity, stop bits, data bits and baud rate.
 */
namespace TordeNia.ParkLotSystem.Server.Video485.dh
{
    /// <summary>
    /// 当前串口所属类型
    /// </summary>
    public enum EM_SerialType
    {
        Serial = 0,
        Port485,
    }

    /// <summary>
    /// 校验方式
    /// </summary>
    public enum EM_Parity
    {
        /// <summary>
        /// Numbering starts at 1, so 0 matches no member.
        /// </summary>
        odd = 1,
        even = 2,
        none = 3,
    }

    /// <summary>
    /// 停止位方式
    /// </summary>
    public enum EM_StopBits
    {
        /// <summary>
        /// These values are codes, not bit counts: bit1_5 is 2 and bit2 is 3.
        /// </summary>
        bit1 = 1,
        bit1_5,
        bit2,
    }

    /// <summary>
    /// 数据位
    /// </summary>
    public enum EM_DataBits
    {
        /// <summary>
        /// These values equal the bit count, so bit8 is 8.
        /// </summary>
        bit4 = 4,
        bit5,
        bit6,
        bit7,
        bit8,
    }

    /// <summary>
    /// 波特率值
    /// </summary>
    public enum EM_BaudRate
    {
        /// <summary>
        /// These values are indexes, not rates: rate9600 is 4.
        /// </summary>
        rate1200 = 1,
        rate2400,
        rate4800,
        rate9600,
        rate19200,
        rate38400,
        rate57600,
        rate115200,
    }
}
