namespace WMPLib {

    public sealed partial class IWMPSliderCtrlEvents_SinkHelper {

		/// <summary>
		/// The cookie that the connection point gave when this sink was advised.
		/// </summary>
		public int m_dwCookie;

		public IWMPSliderCtrlEvents_ondragbeginEventHandler m_ondragbeginDelegate;
		public IWMPSliderCtrlEvents_ondragendEventHandler m_ondragendDelegate;
		public IWMPSliderCtrlEvents_onpositionchangeEventHandler m_onpositionchangeDelegate;
    }
}
