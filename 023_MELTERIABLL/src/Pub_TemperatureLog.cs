/*
 * Stores temperature readings through the data-access object and saves their pictures as files
 * grouped by day and hour.
 */
using MELTERIA.Entity;
using MELTERIA.Factory;
using System;
using System.IO;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 温度记录表
    /// </summary>
    public class Pub_TemperatureLog
    {
        /// <summary>
        /// 静态工厂方法
        /// </summary>
        public static Pub_TemperatureLog Instance()
        {
            return new Pub_TemperatureLog();
        }
        private readonly Interface.IPub_TemperatureLog Dal = DataAccess.CreatePub_TemperatureLog();
        public Pub_TemperatureLog()
        { }

        /// <summary>
        /// 新增记录
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_TemperatureLog model)
        {
            // The id returned by the data layer is written back into model.AutoID, so the caller's
            // object carries its new key as well as the return value.
            var id = Dal.Add(model);
            model.AutoID = id;
            return id;
        }

        /// <summary>
        /// 删除date之前的数据
        /// </summary>
        public int DeleteBefore(DateTime date)
        {
            return Dal.DeleteBefore(date);
        }

        /// <summary>
        /// 保存图片
        /// </summary>
        public static string SaveTemperaturePicture(string temperaturePhotoPath, DateTime dateTime,byte[] picBuff)
        {
            // A null or empty picture, or an empty root path, returns null and writes nothing.
            if (picBuff == null || picBuff.Length == 0 || string.IsNullOrEmpty(temperaturePhotoPath)) return null;
            // Pictures land in root/yyyyMMdd/HH/<new GUID>.jpg; a picture taken at 14:05 goes into
            // the 14 folder of that day.
            string picDir = Path.Combine(temperaturePhotoPath, dateTime.ToString("yyyyMMdd"));
            string picSubDir = Path.Combine(picDir, dateTime.ToString("HH"));
            if (!Directory.Exists(picSubDir))
            {
                if (!Directory.Exists(picDir))
                {
                    Directory.CreateDirectory(picDir);
                }
                Directory.CreateDirectory(picSubDir);
            }
            // A fresh GUID per picture keeps names from colliding within the same hour folder, and
            // the full file path is returned.
            string name = string.Format("{0}.jpg", Guid.NewGuid().ToString());
            string path = Path.Combine(picSubDir, name);

            FileStream fs = new FileStream(path, FileMode.Create);
            fs.Write(picBuff, 0, picBuff.Length);
            fs.Close();
            fs.Dispose();
            return path;
        }
    }
}
