/*
 * Serializable holder of five string properties with no conversion logic; every property starts
 * null.
 */
namespace TordeNia.ParkLotSystem.Entity
{
    using System;

    [Serializable]
    public class PLS_ParkLotLightBindData
    {
        public PLS_ParkLotLightBindData()
        {
        }

        public string SerialNumber { get; set; }

        public string ParkLotLightName { get; set; }

        public string ParkLotName { get; set; }

        public string ImportResult { get; set; }

        public string MapName { get; set; }
    }
}
