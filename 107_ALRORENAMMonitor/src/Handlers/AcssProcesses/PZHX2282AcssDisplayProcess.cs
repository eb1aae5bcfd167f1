/*
 * Shows the card holder's name and entry time on the first two LED screens of the "ledset"
 * section. This happens when a 0x2282 response carries a card ID with door type 1 on a device
 * whose IOFlag is 1. The name is looked up in the database, and the two text lines are stored in
 * cache. A new background thread then sends cache[0] to the first screen and cache[1] to the
 * second. A display thread still running from an earlier card is aborted first, so the screens end
 * up with the latest entry.
 */
using System;
using ALROREN.AM.Monitor.Configuration;
using ALROREN.AM.Monitor;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using TordeNia.Common.Log;
using ALROREN.AM.Monitor.Acss;
using TordeNia.CardSystem.Server.Packages.Acss;
using TordeNia.CardSystem.Server.Com;
using TordeNia.Common;
using TordeNia.Common.Data;
using ALROREN.AM.Monitor.Acss.Models;
using System.Threading;

namespace ALROREN.AM.Monitor.Handlers.AcssProcesses
{
    public class PZHX2282AcssDisplayProcess : I2282AcssProcess
    {
        public PZHX2282AcssDisplayProcess(string conn)
            : this(conn, null)
        {
        }

        public PZHX2282AcssDisplayProcess(string conn,ILog log)
        {
            this._conn = conn;
            LedSection led = ConfigurationManager.GetSection("ledset") as LedSection;
            // Takes no more than two screens, to match the two cache lines.
            _leds = led.Leds.Take(2).ToList();

            this.cache = new string[2];
            _log = log;
        }

        #region Methods

        /// <summary>
        /// 向led屏发送数据
        /// </summary>
        /// <param name="device"></param>
        /// <param name="package"></param>
        public void Process(DoorDevice device, X2282ResPackage package)
        {
            //配置信息0 没配置。
            if(_leds.Count() == 0) return;

            var cardID = package.CardID;

            if(!string.IsNullOrWhiteSpace(cardID) && package.DoorType == 1 && device.IOFlag == 1)
            {
                if(cache.Length == 0) return;

                string sql = @"SELECT D.FstName UserName    
                    FROM Acss_IORecord A
                    left join (SELECT CardID,UserNo FROM Pub_CardInfo WHERE CardStatus<>6) C on A.CardID=C.CardID
                    left join Pub_HR_User D on C.UserNo=D.UserNo
                    WHERE A.CardID='{0}'";

                // Doubling single quotes keeps the card ID inside the SQL string literal.
                sql = string.Format(sql, cardID.Replace("'", "''"));
                var str = default(string);
                using(var dbContext = new DbContext(_conn))
                {
                    str = dbContext.GetSingle<string>(sql);
                }

                // When no name is found, a fixed anonymous label is shown instead.
                if(string.IsNullOrWhiteSpace(str))
                {
                    str = "匿名";
                }

                // Example: an UpdateTime of 08:05:09 gives "08:05:09进入".
                var time = package.UpdateTime.ToString("HH:mm:ss") + "进入";

                cache[0] = str;
                cache[1] = time;
                // There is nothing to stop when no thread exists yet or the last one was aborted;
                // any exception from Abort is ignored.
                if(_display == null || _display.ThreadState == ThreadState.Aborted)
                {
                }
                else
                {
                    try
                    {
                        _display.Abort();
                    }
                    catch { }
                }
                // Each card gets a new thread, so the caller does not wait for the serial sends
                // and their delays.
                _display = new Thread(Display);
                _display.Start();
            }
        }
        /// <summary>
        /// A single X54ComPackage is reused, with its args, text and address reset for each screen.
        /// The index i keeps cache lines paired with screens in order. The loop waits each screen's
        /// Delay after its send. An exception ends the loop; when a log was given, its message is
        /// written, including the abort raised by a newer card.
        /// </summary>
        private void Display()
        {
            try
            {
                X54ComPackage package = new X54ComPackage();
                int i = 0;
                foreach(var led in _leds)
                {
                    package.AcceptArgs(led.Args);
                    package.Text = cache[i] ?? string.Empty;
                    package.SetAddr(led.Address);

                    package.SyncSend(led.COM, led.BaudRate);
                    Thread.Sleep(led.Delay);
                    i++;
                }
            }
            catch(Exception ex)
            {
                if(_log != null)
                {
                    _log.Write(string.Format("{0}\t\t{1}\r\n", ex.Message, DateTime.Now));
                }
            }
        }

        #endregion Methods

        #region Fields

        private string _conn;
        private IEnumerable<LedElement> _leds;
        private readonly object _lock = new object();

        /// <summary>
        /// Written on the caller's thread and read by the display thread.
        /// </summary>
        private string[] cache;

        private Thread _display = null;

        private ILog _log;

        #endregion Fields
    }
}
