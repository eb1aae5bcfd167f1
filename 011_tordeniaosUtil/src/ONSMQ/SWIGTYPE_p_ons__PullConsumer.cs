/*
 * Carries an opaque native pointer to a pull consumer in a HandleRef, so getCPtr can hand it to
 * interop calls, giving a zero handle for null.
 */
namespace tordenia.os.Util.ONSMQ {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_ons__PullConsumer {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ons__PullConsumer(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ons__PullConsumer() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ons__PullConsumer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
