/*
 * Event arguments carrying snapped image bytes and a serial number, both set only through the
 * constructor; the array reference is stored as passed, not copied.
 */
using System;

namespace ALROREN.Monitor.Devices
{
	public partial class ImageSnapedEventArgs : EventArgs
    {
        /// <summary>
        /// image data
        /// </summary>
        private Byte[] m_data;
        private long m_serial;
        public Byte[] Data
        {
            get { return m_data; }
            private set { m_data = value; }
        }
        public long Serial
        {
            get { return m_serial; }
            private set { m_serial = value; }
        }

        public ImageSnapedEventArgs(long s,Byte[] data)
        {
            Serial = s;
            Data = data;
        }
	}
}
