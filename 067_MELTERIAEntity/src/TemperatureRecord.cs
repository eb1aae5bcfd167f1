/*
 * Holds one temperature reading with its device, highest and lowest values, an alarm flag, picture
 * buffers and a timestamp. It also has two static helpers: ConvertToBytes copies a native buffer
 * of a given length into a managed byte array, and GetImageByBytes decodes such an array into a
 * System.Drawing image.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 体温记录实体
    /// </summary>
    [Serializable]
    public class TemperatureRecord
    {

        public TemperatureRecord()
        {
        }

        #region Model

        private DeviceInfo _deviceInfo;
        private float _temperature;
        private float _maxTemperature;
        private float _minTemperature;
        private bool _temperatureAlarm;
        private Byte[] _picBuff;
        private string _photo;
        private Byte[] _thermalPicBuff;
        private Byte[] _thermalInfoBuff;
        private DateTime _cDateTime;

        public DeviceInfo DeviceInfo { 
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }
        public float Temperature { 
            get { return _temperature; } 
            set { _temperature = value; } 
        }
        public float MaxTemperature { 
            get { return _maxTemperature; } 
            set { _maxTemperature = value; } 
        }
        public float MinTemperature { 
            get { return _minTemperature; } 
            set { _minTemperature = value; } 
        }
        public bool TemperatureAlarm { 
            get { return _temperatureAlarm; } 
            set { _temperatureAlarm = value; } 
        }
        public Byte[] PicBuff { 
            get { return _picBuff; } 
            set { _picBuff = value; } 
        }
        public string Photo { 
            get { return _photo; } 
            set { _photo = value; } 
        }
        public Byte[] ThermalPicBuff { 
            get { return _thermalPicBuff; } 
            set { _thermalPicBuff = value; } 
        }
        public Byte[] ThermalInfoBuff { 
            get { return _thermalInfoBuff; } 
            set { _thermalInfoBuff = value; } 
        }
        public DateTime CDateTime { 
            get { return _cDateTime; } 
            set { _cDateTime = value; } 
        }
        #endregion Model

        /// <summary>
        /// A null array makes the MemoryStream constructor throw ArgumentNullException before any
        /// decoding happens. Otherwise FromStream is called with embedded color management turned
        /// on, which is the true argument.
        /// </summary>
        public static System.Drawing.Image GetImageByBytes(Byte[] bytes)
        {
            System.Drawing.Image image = null;
            // The stream stays open for the lifetime of the image, as GDI+ requires.
            MemoryStream memoryStream = new MemoryStream(bytes);
            {
                memoryStream.Write(bytes, 0, bytes.Length);
                //创建图像
                image = System.Drawing.Image.FromStream(memoryStream, true);
            }
            return image;
        }

        public static Byte[] ConvertToBytes(UInt32 picLength, IntPtr pic)
        {
            // A zero length returns null rather than an empty array, so callers must check for
            // null before using the result.
            if (picLength == 0)
                return null;

            // Convert.ToInt32 throws OverflowException for lengths above int.MaxValue. For
            // picLength 1024 the array holds 1024 bytes copied from pic, which must point at that
            // many readable bytes.
            int l = Convert.ToInt32(picLength);
            byte[] myByteArrary = new byte[l];
            //从非托管内存复制其内容到托管数据 
            Marshal.Copy(pic, myByteArrary, 0, l);
            return myByteArrary;
        }
    }
}
