/*
 * Wraps a native pointer in a HandleRef that only this assembly can create or read. getCPtr passes
 * the pointer to native calls and returns a zero handle for a null wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace tordenia.os.Util.ONSMQ
{
#pragma warning disable 1591

	public class SWIGTYPE_p_MessageQueueONS {
	  private HandleRef swigCPtr;

	  internal SWIGTYPE_p_MessageQueueONS(IntPtr cPtr, bool futureUse) {
		// HandleRef ties the pointer to this wrapper, so the wrapper stays reachable while a
		// platform-invoke call that receives the handle is running.
		swigCPtr = new HandleRef(this, cPtr);
	  }

	  protected SWIGTYPE_p_MessageQueueONS() {
		swigCPtr = new HandleRef(null, IntPtr.Zero);
	  }

	  internal static HandleRef getCPtr(SWIGTYPE_p_MessageQueueONS obj) {
	    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	  }
	}
#pragma warning restore 1591
}
