/*
 * Wraps an unmanaged pointer in a HandleRef tied to this object; getCPtr turns a null wrapper into
 * an empty handle.
 */
using System;
using System.Runtime.InteropServices;

namespace tordenia.os.Util.ONSMQ {

public class SWIGTYPE_p_OrderProducer {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_OrderProducer(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_OrderProducer() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_OrderProducer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
