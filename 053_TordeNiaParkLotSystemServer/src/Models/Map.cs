/*
 * Holds a map's descriptive data together with the controllers and areas registered on it. The
 * lists can be appended to only through AddController and AddArea and are exposed read-only as
 * sequences. ToMapInfo copies the basic fields into a PLS_MapInfo entity, leaving out the
 * category, controllers and areas.
 */
using TordeNia.ParkLotSystem.Entity;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class Map
    {
        private List<Area> _areas;

        private List<Controller> _controllers;

        public Map()
        {
            _controllers = new List<Controller>();
            _areas = new List<Area>();
        }

        public string No { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public byte[] ImageData { get; set; }

        public virtual int ColumnNumber { get; set; }

        public long? CategoryID { get; set; }

        public Category Category { get; set; }

        public void AddController(Controller controller)
        {
            _controllers.Add(controller);
        }

        public void AddArea(Area area)
        {
            _areas.Add(area);
        }

        public IEnumerable<Controller> Controllers
        {
            get { return _controllers; }
        }

        public IEnumerable<Area> Areas
        {
            get { return _areas; }
        }

        public PLS_MapInfo ToMapInfo()
        {
            // ImageData is assigned by reference, so the entity and the map share the same byte
            // array.
            return new PLS_MapInfo()
            {
                MapNo = this.No,
                MapName = this.Name,
                MapPath = this.Path,
                ImgData = this.ImageData,
                ColumnNumber = this.ColumnNumber
            };
        }
    }
}
