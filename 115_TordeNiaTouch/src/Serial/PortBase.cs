/*
 * Carries the serial port settings (name, baud rate, parity, data bits and stop bits) that
 * CoinGiveChange fills in before it opens a connection.
 */
using System.IO.Ports;

namespace TordeNia.Touch.Serial
{
    public class PortBase
    {
        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }

    }
}
