/*
 * Wraps a native consume-order context reached through ONSClient4CPPPINVOKE and holds its pointer
 * in a HandleRef. It frees the native object with delete_ConsumeOrderContext only when swigCMemOwn
 * says this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace tordenia.os.Util.ONSMQ
{
public class ConsumeOrderContext : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ConsumeOrderContext(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ConsumeOrderContext obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ConsumeOrderContext() {
    Dispose();
  }

  /// <summary>
  /// Dispose and the finalizer share this path; the pointer is zeroed so that repeated calls free
  /// nothing twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ONSClient4CPPPINVOKE.delete_ConsumeOrderContext(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ConsumeOrderContext() : this(ONSClient4CPPPINVOKE.new_ConsumeOrderContext(), true) {
  }

}
}
