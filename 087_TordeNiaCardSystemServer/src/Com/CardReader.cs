/*
 * Base for serial card readers that report each card through the Received event. Subclasses decode
 * the port data and call OnReceived with the card number.
 */
using System;
using System.IO.Ports;

namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 读卡器
    /// </summary>
    public abstract class CardReader : TordeniaSerialPort
    {
        public CardReader(string com)
            : this(com, 9600)
        {
        }

        public CardReader(string com, int baud):base(com, baud)
        {
        }

        public event EventHandler<CardEventArgs> Received;
        protected void OnReceived(string cardNo)
        {
            if (Received != null)
            {
                Received(this, new CardEventArgs(cardNo));
            }
        }
    }
}
