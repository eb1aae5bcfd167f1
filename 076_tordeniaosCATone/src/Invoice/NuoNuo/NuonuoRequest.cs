using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
    /// <summary>
    /// NuoNuoRequest
    /// </summary>
    [Serializable]
    [DataContract]
    public class NuoNuoRequest
    {
        /// <summary>
        /// "identity" and "fpqqlsh" are the wire field names. Fpqqlsh stays null unless it is
        /// assigned a list.
        /// </summary>
        private string _identity;
        [DataMember(Name = "identity")]
        public string Identity
        {
            get { return _identity; }
            set { _identity = value; }
        }

        private List<string> _fpqqlsh;

        /// <summary>
        /// 获取或设置发票请求流水号合集
        /// </summary>
        [DataMember(Name = "fpqqlsh")]
        public List<string> Fpqqlsh
        {
            get { return _fpqqlsh; }
            set { _fpqqlsh = value; }
        }
    }
}
