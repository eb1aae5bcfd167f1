/*
 * Carries an opaque native pointer to a message in a HandleRef. getCPtr maps a null wrapper to a
 * zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace tordenia.os.Util.ONSMQ {

public class SWIGTYPE_p_Message {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_Message(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_Message() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_Message obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
