/*
 * Declares an entity class whose one constructor accepts a DataRow and creates a local Hashtable,
 * setting no fields.
 */
using System.Collections;
using System.Data;

namespace MELTERIA.Entity
{
    public class CommonObject
    {
        /// <summary>
        /// 根据DataRow创建CommonObject对象
        /// </summary>
        /// <param name="dr"></param>
        public CommonObject(DataRow dr)
        {
            Hashtable ht = new Hashtable();
        }

    }
}
