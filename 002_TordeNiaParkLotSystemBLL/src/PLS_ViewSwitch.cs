/*
 * Holds a static lookup that always returns a new, empty list; the search key is not read.
 */
using TordeNia.ParkLotSystem.Entity;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.BLL
{
    public class PLS_ViewSwitch
    {
        public static IList<Entity.PLS_ViewSwitch> GetViewByNode(string SearhKey)
        {
            IList<Entity.PLS_ViewSwitch> list = new List<Entity.PLS_ViewSwitch>();
            return list;
        }
    }
}
