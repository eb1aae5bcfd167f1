/*
 * Deserialized reply to a plate-type code lookup: the "plateType" array maps to a list of
 * BasicCodeModel entries, left null when the reply omits it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Car
{
    /*交警平台：车牌类型编码获取返回结果*/
    [Serializable]
    [DataContract]
    public class CarPlateTypeCodeResult 
    {
        private List<BasicCodeModel> _plateType;

        [DataMember(Name = "plateType")]
        public List<BasicCodeModel> PlateType
        {
            get { return _plateType; }
            set { _plateType = value; }
        }
    }
}
