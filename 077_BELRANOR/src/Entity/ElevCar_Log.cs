/*
 * Holds one workstation log entry: its time, message text, an integer type and an integer LED
 * display value, all matched to columns by property name.
 */
using System;

namespace BELRANOR.Entity
{
    public class ElevCar_Log:Entity
    {
        public string WorkstationNo { get; set; }

        public DateTime LogTime { get; set; }

        public string message { get; set; }

        public int LogType { get; set; }

        /// <summary>
        /// LED显示内容
        /// </summary>
        public int LEDDisplay { get; set; }

    }
}
