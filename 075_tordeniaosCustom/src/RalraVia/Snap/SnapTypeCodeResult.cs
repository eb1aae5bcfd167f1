/*
 * Deserialized reply to a snapshot event type code query: the "snapEvent" array maps to a list of
 * BasicCodeModel entries, left null if the reply omits it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Snap
{
    /***交警平台：抓拍事件类型编码查询返回结果 */
    [Serializable]
    [DataContract]
    public class SnapTypeCodeResult
    {
        private List<BasicCodeModel> _snapEvent;


        [DataMember(Name = "snapEvent")]
        public List<BasicCodeModel> snapEvent
        {
            get { return _snapEvent; }
            set { _snapEvent = value; }
        }
       
    }
}
