/*
 * Shared value types for the view models: a SystemTime struct of ushort date and time fields
 * ordered from year to milliseconds, plus the WorkMode and EnumElevatorType enums with explicit
 * values 0 to 2.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Markup;
using TordeNia.Touch.Common;
using TordeNia.Touch.UI.UserControls;
using Microsoft.Win32;
using TordeNia.Touch.Serial;
using TordeNia.Touch.UI.CarFinding;

namespace TordeNia.Touch.UI.ViewModels
{
    /// <summary>
    /// Fields are laid out sequentially by default in a C# struct, so their order here fixes the
    /// memory layout.
    /// </summary>
    public struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMiliseconds;
    }
    public enum WorkMode
    {
        ParkLot = 0,
        Video = 1,
        Localizer = 2
    }

    public enum EnumElevatorType
    {
        ZeroEle = 0,
        OneEle = 1,
        TwoEle = 2
    }
}
