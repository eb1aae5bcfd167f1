/*
 * Wraps an opaque native pointer to an order consumer in a HandleRef. The protected constructor
 * and getCPtr on null both give a zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace tordenia.os.Util.ONSMQ {

public class SWIGTYPE_p_OrderConsumer {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_OrderConsumer(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_OrderConsumer() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_OrderConsumer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
