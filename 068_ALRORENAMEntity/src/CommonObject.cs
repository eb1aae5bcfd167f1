using System.Data;
using System.Collections;

namespace ALROREN.AM.Entity
{
    /// <summary>
    /// 公用对象
    /// </summary> 
    public class CommonObject
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="dr"></param>
        public CommonObject(DataRow dr)
        {
            // The Hashtable is built but never filled or stored, so the row passed in has no
            // effect on this object.
            Hashtable drTable = new Hashtable();
        }
    }
}
