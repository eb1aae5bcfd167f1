/*
 * Builds Terminal models from dynamic rows in two shapes: one reads ID and Name plus serial and
 * section settings, the other reads TerminalNo and FullName with map and coordinates only.
 */
using TordeNia.Touch.Models;

namespace TordeNia.Touch.Services
{
    public partial  class DataService:IDataService
    {
        /// <summary>
        /// Members bind at runtime, so a missing property fails only when called.
        /// </summary>
        Terminal ConvertToTerminal(dynamic item)
    {
        return new Terminal
        {
            ID = item.ID,
            Name = item.Name,
            MapNo = item.MapNo,
            LogicX = item.X,
            LogicY = item.Y,
            Baud=item.Baud,
            CarLocalizerSect=item.CarLocalizerSect,
            ParkSect=item.ParkSect,
            Channel=item.Channel
           
        };
    }

        /// <summary>
        /// Baud, Channel and the section fields keep their defaults here.
        /// </summary>
        Terminal ConvertToTerminalEx(dynamic item)
    {
        return new Terminal
        {
            ID = item.TerminalNo,
            Name = item.FullName,
            MapNo = item.MapNo,
            LogicX = item.X,
            LogicY = item.Y,
                
        };
    }  
    }
}
