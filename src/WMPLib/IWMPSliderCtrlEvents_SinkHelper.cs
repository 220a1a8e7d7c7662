/*
 * Relays each of the three slider events that COM raises through IWMPSliderCtrlEvents to the .NET
 * delegate in its matching field, and does nothing when that field is null.
 */
namespace WMPLib {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

	/// <summary>
	/// Helper class to expose COM connectable object events as .NET delegates.
    /// <see cref="WMPLib.IWMPSliderCtrlEvents_SinkHelper"/>
    /// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
    public sealed partial class IWMPSliderCtrlEvents_SinkHelper : IWMPSliderCtrlEvents {

		public void ondragbegin() {
			// Copying the field into a local means a handler cleared on another thread between the
			// null test and the call cannot cause a NullReferenceException; the other two methods
			// do the same.
			IWMPSliderCtrlEvents_ondragbeginEventHandler handler = m_ondragbeginDelegate;
			if (null != handler) {
				handler();
			}
		}

		public void ondragend() {
			IWMPSliderCtrlEvents_ondragendEventHandler handler = m_ondragendDelegate;
			if (null != handler) {
				handler();
			}
		}

		public void onpositionchange() {
			IWMPSliderCtrlEvents_onpositionchangeEventHandler handler = m_onpositionchangeDelegate;
			if (null != handler) {
				handler();
			}
		}

		internal IWMPSliderCtrlEvents_SinkHelper() {
			m_dwCookie = 0;
			m_ondragbeginDelegate = null;
			m_ondragendDelegate = null;
			m_onpositionchangeDelegate = null;
		}

    }
}
