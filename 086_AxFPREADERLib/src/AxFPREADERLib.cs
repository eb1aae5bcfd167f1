/*
 * Hosts a COM ActiveX control on a Windows Forms surface through AxHost and exposes its methods as
 * managed calls. Each public method checks that the control's interface has been obtained,
 * forwards its arguments (ref arguments come back as the control leaves them) and returns the
 * control's bool result. AxHost calls AttachInterfaces to fill the ocx field, and calls CreateSink
 * and DetachSink to connect and disconnect the event sink. Until AttachInterfaces succeeds, every
 * method throws InvalidActiveXStateException. The multicaster class's body only stores the hosting
 * control.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.ComponentModel;

namespace AxFPREADERLib
{
	/// <summary>
	/// This class represents the Managed wrapper for the ActiveX control "FPREADERLib".
	/// </summary>
	[AxHost.ClsidAttribute("{23e095fe-4e7d-4179-9b25-f7047f06ee73}")]		
	[DesignTimeVisibleAttribute(true)]	
	public class AxFpreader : AxHost
	{
		/// <summary>
		/// Null until AttachInterfaces casts the result of GetOcx(). Because that cast's exception
		/// is swallowed, a failed cast leaves this null and every forwarding method then throws.
		/// </summary>
		private FPREADERLib._DFpreader  ocx = null;
		/// <summary>
		/// Created in CreateSink and handed to the connection point as the object that receives the
		/// control's events.
		/// </summary>
		private AxFpreaderEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Holds the event connection made in CreateSink so that DetachSink can undo it. It stays
		/// null if the connection attempt threw.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie = null;
			
		/// <summary>
		/// The base constructor takes the same GUID as the ClsidAttribute, written without braces,
		/// so AxHost creates that COM class.
		/// </summary>
		public AxFpreader()
			:base("23e095fe-4e7d-4179-9b25-f7047f06ee73")
		{
		}

		public virtual bool ConnectUsb()
		{
			// The guard used by every method: calling before AttachInterfaces has set ocx reports
			// which method was invoked instead of raising a NullReferenceException.
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("ConnectUsb", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.ConnectUsb();
			return ret;
		}

		public virtual bool DisConnectUsb()
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("DisConnectUsb", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.DisConnectUsb();
			return ret;
		}

		/// <summary>
		/// Both arguments are ref, so the caller's variables receive whatever the control writes
		/// into them.
		/// </summary>
		public virtual bool GetVersion(ref int versionindex, ref string versionchar)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetVersion", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.GetVersion(ref versionindex, ref versionchar);
			return ret;
		}

		public virtual bool OnoffLED(int onoff)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("OnoffLED", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.OnoffLED(onoff);
			return ret;
		}
		
		public virtual bool DetectFinger()
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("DetectFinger", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.DetectFinger();
			return ret;
		}

		public virtual bool GetTemplet(int step)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetTemplet", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.GetTemplet(step);
			return ret;
		}

		public virtual bool GetImage(string lPSZFileName)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetImage", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.GetImage(lPSZFileName);
			return ret;
		}

		/// <summary>
		/// The object variant passes enrollment data as a COM VARIANT. The WithString variants
		/// below pass the same kind of argument as a string.
		/// </summary>
		public virtual bool GetMergeChar(ref object dwEnrollData)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetMergeChar", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.GetMergeChar(ref dwEnrollData);
			return ret;
		}

		public virtual bool GetMergeCharWithstring(ref string dwEnrollData)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetMergeCharWithstring", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.GetMergeCharWithstring(ref dwEnrollData);
			return ret;
		}

		public virtual bool VerifyFinger(ref object dwEnrollData)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("VerifyFinger", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.VerifyFinger(ref dwEnrollData);
			return ret;
		}

		public virtual bool VerifyFingerWithstring(ref string dwEnrollData)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("VerifyFingerWithstring", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.VerifyFingerWithstring(ref dwEnrollData);
			return ret;
		}

		public virtual bool MatchTwoFinger(ref object dwEnrollData1, ref object dwEnrollData2)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("MatchTwoFinger", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.MatchTwoFinger(ref dwEnrollData1, ref dwEnrollData2);
			return ret;
		}

		public virtual bool MatchTwoFingerWithstring(ref string dwEnrollData1, ref string dwEnrollData2)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("MatchTwoFingerWithstring", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.MatchTwoFingerWithstring(ref dwEnrollData1, ref dwEnrollData2);
			return ret;
		}

		/// <summary>
		/// The error code comes back through the ref argument. The bool is only the control's own
		/// success flag for this call.
		/// </summary>
		public virtual bool GetLastError(ref int dwErrorCode)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetLastError", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.GetLastError(ref dwErrorCode);
			return ret;
		}

		public virtual bool DetectCard(ref int cardNum)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("DetectCard", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.DetectCard(ref cardNum);
			return ret;
		}

		/// <summary>
		/// The timeout is passed through unchanged; its unit is whatever the control expects.
		/// </summary>
		public virtual bool SetMonitorMode(int timeout)
        {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("SetMonitorMode", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.SetMonitorMode(timeout);
			return ret;
        }

        /// <summary>
        /// Like the other WithCloud methods, this forwards a ref string that the control may
        /// rewrite.
        /// </summary>
        public virtual bool GetMergeCharWithCloud(ref string dwEnrollData)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetMergeCharWithCloud", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.GetMergeCharWithCloud(ref dwEnrollData);
			return ret;
		}

		public virtual bool VerifyFingerWithCloud(ref string dwEnrollData)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("VerifyFingerWithCloud", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.VerifyFingerWithCloud(ref dwEnrollData);
			return ret;
		}

		public virtual bool MatchTwoFingerWithCloud(ref string dwEnrollData1, ref string dwEnrollData2)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("MatchTwoFingerWithCloud", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.MatchTwoFingerWithCloud(ref dwEnrollData1, ref dwEnrollData2);
			return ret;
		}

		/// <summary>
		/// The index is passed straight to the control with no range check on this side.
		/// </summary>
		public virtual bool PlayVoice(int index)
		{
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("PlayVoice", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret  =  ocx.PlayVoice(index);
			return ret;
		}

		protected override void CreateSink()
		{
			try 
			{
				//Active X控件接口事件
				eventMulticaster = new AxFpreaderEventMulticaster(this);
				// Registers the multicaster at the control's connection point for the
				// _DFpreaderEvents interface. If this throws, the empty catch leaves the cookie
				// null.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(FPREADERLib._DFpreaderEvents));
			}
			catch(Exception)
			{
			}
		}

		protected override void DetachSink()
		{
			try 
			{
				// If CreateSink failed, the cookie is null and this call throws. The catch absorbs
				// that error, so teardown continues either way.
				cookie.Disconnect();
			}
			catch(Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try 
			{
				// If the control does not implement _DFpreader, the cast throws and the catch
				// leaves ocx null. Later method calls then raise InvalidActiveXStateException.
				ocx = (FPREADERLib._DFpreader) GetOcx();
			}
			catch(Exception)
			{
			}
		}

	}

	// ------------------------------------------------------
	// Active X Event Multicaster Class Implementation
	// ------------------------------------------------------
		
	[ClassInterface(ClassInterfaceType.None)]
	public class AxFpreaderEventMulticaster : FPREADERLib._DFpreaderEvents
	{
		/// <summary>
		/// The control that owns this sink, kept so that event callbacks can reach it.
		/// </summary>
		private AxFpreader parent;

		/// <summary>
		/// Built by CreateSink with the hosting control passed as the parent.
		/// </summary>
		public AxFpreaderEventMulticaster(AxFpreader parent)
		{
			this.parent = parent;
		}

	}
}
