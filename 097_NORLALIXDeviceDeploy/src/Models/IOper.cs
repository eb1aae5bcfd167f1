/*
 * Declares an operation record as two pairs of nullable values, each an operator ID paired with a
 * date and time.
 */
using System;

namespace NORLALIX.DeviceDeploy.Models
{
    /// <summary>
    /// 申明一个操作记录
    /// </summary>
    public interface IOper
    {
        short? COperID { get; set; }

        DateTime? CDateTime { get; set; }

        short? LMOperID { get; set; }

        DateTime? LMDateTime { get; set; }
    }
}
