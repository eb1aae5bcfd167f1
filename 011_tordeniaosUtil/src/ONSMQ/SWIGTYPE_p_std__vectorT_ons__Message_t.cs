/*
 * Holds an opaque native pointer to a vector of messages in a HandleRef for native calls. The
 * protected constructor and getCPtr on null both yield a zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace tordenia.os.Util.ONSMQ {

public class SWIGTYPE_p_std__vectorT_ons__Message_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_ons__Message_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_ons__Message_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_ons__Message_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
