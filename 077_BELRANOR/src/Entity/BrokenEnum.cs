/*
 * A two-state flag in which Nomal is zero and Broken is one.
 */
using System.ComponentModel.DataAnnotations;
using BELRANOR.Util;
using System.Data.Linq.Mapping;

namespace BELRANOR.Entity
{
    public enum BrokenEnum
    {
        Nomal = 0,
        Broken = 1,
    }
}
