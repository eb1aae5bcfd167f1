/*
 * A tree node whose PID points to its parent Category's ID, collecting the Map objects filed under
 * it.
 */
using System.Collections.Generic;
using TordeNia.Common.Tree;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class Category:IHierarchy
    {
        private List<Map> _maps;
        public Category()
        {
            // Created in the constructor, so AddMap and Maps work at once and Maps never yields
            // null.
            this._maps = new List<Map>();
        }
        #region IHierarchy 成员

        private int _id;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _pid;
        public int PID
        {
            get { return _pid; }
            set { _pid = value; }
        }

        public void AddMap(Map map) 
        {
            // Duplicates are not checked, so the same map can be listed twice.
            this._maps.Add(map);
        }

        public IEnumerable<Map> Maps
        {
            // Returns the internal list itself, not a copy.
            get { return this._maps; }
        }
        #endregion
    }
}
