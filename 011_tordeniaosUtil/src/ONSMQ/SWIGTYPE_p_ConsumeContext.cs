/*
 * Holds an opaque native pointer to a consume context in a HandleRef for native calls. getCPtr
 * turns a null wrapper into a zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace tordenia.os.Util.ONSMQ {

public class SWIGTYPE_p_ConsumeContext {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ConsumeContext(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ConsumeContext() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ConsumeContext obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
