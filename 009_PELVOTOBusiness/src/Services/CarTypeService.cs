/*
 * Loads tariff-to-car-type pairs and the car type list once in the constructor, then answers
 * lookups from those dictionaries. GetCarType returns 0 whenever either lookup fails.
 */
using System.Collections.Generic;
using System.Linq;
using PELVOTO.BLL;
using PELVOTO.Entity;

namespace PELVOTO.Business.Services
{
    public class CarTypeService
    {
        private IDictionary<int, int> _dic;
        private IDictionary<int, KeyValue<int, string>> _carTypes;
        public CarTypeService()
        {
            _dic = PELVOTO.BLL.Park_TariffM.Instance().GetList().ToDictionary(i => i.TariffID, i => i.CarType);
            List<TypeItem<int, string>> carTypes = PELVOTO.BLL.Park_CarType.Instance().GetList().Select(i => new TypeItem<int, string>(i.CarTypeID, i.CarTypeName)).ToList();
            if (carTypes != null)
            {
                _carTypes = new Dictionary<int, KeyValue<int, string>>();
                for (int i = 0; i < carTypes.Count; i++)
                {
                    // The stored key is the car type's position in the list, not its ID. A
                    // duplicate car type ID makes Add throw.
                    _carTypes.Add(carTypes[i].TypeID, new KeyValue<int, string>(i, carTypes[i].TypeName));
                }
            }
        }
        /// <summary>
        /// Example: if tariff 7 has car type 12 and type 12 is third in the list, the result is 2.
        /// </summary>
        public int GetCarType(int tid)
        {
            if (_dic == null || _carTypes == null)
                return 0;
            int rate = 0;
            KeyValue<int, string> key = null;
            if (_dic.TryGetValue(tid, out rate) && _carTypes.TryGetValue(rate, out key))
            {
                return key.Key;
            }
            return 0;
        }
        public IEnumerable<KeyValue<int, string>> GetCarTypes()
        {
            return _carTypes.Select(i => i.Value);
        }
    }
}
