/*
 * Holds an opaque native pointer to a local transaction checker in a HandleRef so it can be passed
 * to native code. getCPtr returns a zero pointer for null.
 */
using System;
using System.Runtime.InteropServices;

namespace tordenia.os.Util.ONSMQ {

public class SWIGTYPE_p_ons__LocalTransactionChecker {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ons__LocalTransactionChecker(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ons__LocalTransactionChecker() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ons__LocalTransactionChecker obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
