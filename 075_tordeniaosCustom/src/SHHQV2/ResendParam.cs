/*
 * Bundles arrival and departure records for re-upload. Arrive and Leave add nothing to ParkInParam
 * and ParkOutParam, so each record keeps its parent's fields and signing rule.
 */
namespace tordenia.os.Custom.SHHQV2
{
    /// <summary>
    /// 补传参数类
    /// </summary>
    public class ResendParam
    {
        /// <summary>
        /// 进场参数
        /// </summary>
        public class Arrive : ParkInParam
        {
            
        }

        /// <summary>
        /// 离场参数
        /// </summary>
        public class Leave : ParkOutParam
        { 
        }

        public System.Collections.Generic.List<Arrive> arrive { set; get; }

        public System.Collections.Generic.List<Leave> leave { set; get; }

        /// <summary>
        /// Signs every record in both lists and skips a null list, so either list may be absent.
        /// Call it once the fields are final, since each sign is computed from their current
        /// values.
        /// </summary>
        public void Sign()
        {
            if (arrive != null)
            {
                foreach(var i in arrive)
                {
                    i.Sign();
                }
            }

            if (leave != null)
            {
                foreach (var i in leave)
                {
                    i.Sign();
                }
            }
        } 
    }
}
