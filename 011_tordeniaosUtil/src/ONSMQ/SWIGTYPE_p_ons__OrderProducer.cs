/*
 * Wraps an opaque native pointer to an order producer in a HandleRef. getCPtr hands native calls
 * that handle, or a zero pointer when the wrapper is null.
 */
using System;
using System.Runtime.InteropServices;

namespace tordenia.os.Util.ONSMQ {

public class SWIGTYPE_p_ons__OrderProducer {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ons__OrderProducer(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ons__OrderProducer() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ons__OrderProducer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
