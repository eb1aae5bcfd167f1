/*
 * A direction of motion: Static is zero, Up is one and Down is two.
 */
using System.ComponentModel.DataAnnotations;

namespace BELRANOR.Entity
{
    public enum RuningStatusEnum
    {
        Static = 0,
        Up = 1,
        Down = 2,
    }

}
