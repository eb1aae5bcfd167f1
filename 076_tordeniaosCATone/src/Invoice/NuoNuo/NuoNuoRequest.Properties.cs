/*
 * Data contract for a NuoNuo request that carries an identity string and a list of fpqqlsh values;
 * only members marked DataMember are serialized, under the keys given in Name.
 */
namespace tordenia.os.CATone.Invoice.NuoNuo
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// 诺诺请求报文
    /// </summary>
    [Serializable()]
    [DataContract()]
    public partial class NuoNuoRequest
    {
        private string identity;

        private List<string> fpqqlsh;

        /// <summary>
        /// 身份认证
        /// </summary>
        [DataMember(Name = "identity")]
        public string Identity
        {
            get { return this.identity; }
            set { this.identity = value; }
        }

        /// <summary>
        /// 发票请求流水号
        /// </summary>
        [DataMember(Name = "fpqqlsh")]
        public List<string> Fpqqlsh
        {
            // Returns the stored list itself, so a caller that edits it changes this request; it
            // is null until set.
            get { return this.fpqqlsh; }
            set { this.fpqqlsh = value; }
        }
    }
}
