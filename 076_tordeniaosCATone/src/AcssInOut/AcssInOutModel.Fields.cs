/*
 * Private fields of AcssInOutModel on top of CarInBase: a card-in id, an in/out date and flag, and
 * a user id and name.
 */
using System;
using System.Runtime.Serialization;

using tordenia.os.Util;
using tordenia.os.Park.Car;

namespace tordenia.os.CATone.AcssInOut
{
  public partial class AcssInOutModel : CarInBase
  {
    private int cardInId;

    private DateTime ioDate;

    private int iOFlag;

    private int userID;

    private string userName;
  }
}
