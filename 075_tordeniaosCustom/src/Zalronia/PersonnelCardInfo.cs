/*
 * Holder for a card binding. It links a person's number and name to a card number, with Opera and
 * a creation time, and carries no logic.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zalronia
{
    //卡绑定关系 
    public class PersonnelCardInfo
    {
        public Int64 Pid { get; set; }

        public Int64 Aid { get; set; }

        /// <summary>
        /// 员工编号
        /// </summary>
        public string PersonNo { get; set; }

        /// <summary>
        /// 员工名称
        /// </summary>
        public string PersonName { get; set; }

        public string CardNo { get; set; }

        public string Opera { get; set; }
  
        public DateTime CreateDate { get; set; }
    }
}
