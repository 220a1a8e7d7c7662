namespace WMPLib {

	/// <summary>
	/// The events that the slider control raises.
	/// </summary>
    public interface IWMPSliderCtrlEvents {
		void ondragbegin();
		void ondragend();
		void onpositionchange();
    }

    public delegate void IWMPSliderCtrlEvents_ondragbeginEventHandler();
    public delegate void IWMPSliderCtrlEvents_ondragendEventHandler();
    public delegate void IWMPSliderCtrlEvents_onpositionchangeEventHandler();
}
