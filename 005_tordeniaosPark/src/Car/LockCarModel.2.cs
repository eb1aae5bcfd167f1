using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Car
{
    public partial class LockCarModel
    {
    }
}
