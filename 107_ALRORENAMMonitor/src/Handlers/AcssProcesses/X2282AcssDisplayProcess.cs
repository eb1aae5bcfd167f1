/*
 * Shows the most recent card holders on a row of LED panels. A card read whose DoorType is 1, from
 * a device whose IOFlag is 1, triggers a database lookup of the holder's first name by card ID. If
 * no name is found, a fixed anonymous label is used. The entry "name   HH:mm:ss" is pushed into a
 * buffer with one slot per configured panel. Under a lock, any display thread still running is
 * aborted, the buffer is shifted, and a new thread sends slot i to panel i over its serial port.
 * Send errors go to the optional log.
 */
using ALROREN.AM.Monitor.Acss;
using ALROREN.AM.Monitor.Configuration;
using ALROREN.AM.Monitor.Models;
using TordeNia.CardSystem.Server.Packages.Acss;
using TordeNia.CardSystem.Server.Com;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using TordeNia.Common.Log;
using TordeNia.Common.Data;

namespace ALROREN.AM.Monitor.Handlers.AcssProcesses
{
    public class X2282AcssDisplayProcess : I2282AcssProcess
    {
        private string _conn;
        private IEnumerable<LedElement> _leds;
        private string[] cache;
        private ILog _log;

        public X2282AcssDisplayProcess(string conn) : this(conn, null) { }

        private readonly object _lock = new object();
        private Thread _display = null;
        public X2282AcssDisplayProcess(string conn, ILog log)
        {
            _conn = conn;
            // The "ledset" section must exist; without it GetSection returns null and the next
            // line throws.
            var section = ConfigurationManager.GetSection("ledset") as LedSection;
            _leds = section.Leds;
            // There is one buffer slot per LED entry. With zero entries, Process returns before
            // touching the database.
            cache = new string[_leds.Count()];
            _log = log;
        }

        public void Process(DoorDevice device, X2282ResPackage package)
        {
            string cardID = package.CardID;
            if (!string.IsNullOrWhiteSpace(cardID) && package.DoorType == 1
                && device.IOFlag == 1)
            {
                if (cache.Length == 0) return;
                string mSql = @"SELECT D.FstName UserName    
                    FROM Acss_IORecord A
                    left join (SELECT CardID,UserNo FROM Pub_CardInfo WHERE CardStatus<>6) C on A.CardID=C.CardID
                    left join Pub_HR_User D on C.UserNo=D.UserNo
                    WHERE A.CardID='{0}'";
                // Single quotes in the card ID are doubled so that the value stays inside the SQL
                // string literal.
                mSql = string.Format(mSql, cardID.Replace("'", "''"));
                string userName = null;
                using (var ctx = new DbContext(_conn))
                {
                    userName = ctx.GetSingle<string>(mSql);
                }
                if (string.IsNullOrWhiteSpace(userName))
                {
                    userName = "匿名";
                }
                string time = package.UpdateTime.ToString("HH:mm:ss");

                lock (_lock)
                {
                    // A display still sending is stopped and joined first, so only one thread
                    // writes to the serial ports and each refresh starts again from panel 0 with
                    // the latest buffer.
                    if (_display != null && _display.ThreadState != ThreadState.Aborted)
                    {
                        try
                        {
                            _display.Abort();
                            _display.Join();
                        }
                        catch { }
                    }
                    //fifo
                    for (int i = 0; i < cache.Length - 1; i++)
                    {
                        // Example with 3 panels: [A, B, C] becomes [B, C, new]. The oldest entry
                        // falls off index 0 and the newest goes on the last panel.
                        cache[i] = cache[i + 1];
                    }
                    cache[cache.Length - 1] = userName + "   " + time;
                    _display = new Thread(Display);
                    _display.Start();
                }
            }
        }

        private void Display()
        {
            try
            {
                var x54 = new X54ComPackage();
                int i = 0;
                foreach (var item in _leds)
                {
                    x54.AcceptArgs(item.Args);
                    // Slots not yet filled are null and are shown as empty text.
                    x54.Text = this.cache[i] ?? string.Empty;
                    x54.SetAddr(item.Address);
                    x54.SyncSend(item.COM, item.BaudRate);
                    // Each entry's Delay is a pause after sending to that panel and before the
                    // next.
                    Thread.Sleep(item.Delay);
                    i++;
                }
            }
            catch (System.Exception ex)
            {
                // An exception on any panel ends this refresh. The abort caused by a newer read
                // also arrives here and is logged when a log was supplied.
                if (_log != null)
                {
                    _log.Write(string.Format("{0}\t\t{1}\r\n", ex.Message, System.DateTime.Now));
                }
            }
        }
    }
}
