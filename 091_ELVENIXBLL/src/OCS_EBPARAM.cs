/*
 * Declares an empty public business class OCS_EBPARAM with no members.
 */
using ELVENIX.Entity;
using ELVENIX.Factory;
using ELVENIX.Interface;
namespace ELVENIX.BLL
{
    public class OCS_EBPARAM
    {

    }
}
