namespace WMPLib {
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices.ComTypes;

	/// <summary>
	/// Joins .NET handlers to the events of the slider control.
	/// Each handler added gets a sink of its own, advised on the control's connection point.
	/// </summary>
    public sealed class IWMPSliderCtrlEvents_EventProvider {

		private readonly IConnectionPoint m_ConnectionPoint;
		private readonly List<IWMPSliderCtrlEvents_SinkHelper> m_aEventSinkHelpers = new List<IWMPSliderCtrlEvents_SinkHelper>();

		/// <param name="control">The control, an IConnectionPointContainer.</param>
		public IWMPSliderCtrlEvents_EventProvider(object control) {
			Guid riid = typeof(IWMPSliderCtrlEvents).GUID;
			((IConnectionPointContainer)control).FindConnectionPoint(ref riid, out m_ConnectionPoint);
		}

		/// <summary>
		/// Advises a new sink, keeps its cookie and lets <paramref name="store"/> put the handler in it.
		/// </summary>
		private void Add(Action<IWMPSliderCtrlEvents_SinkHelper> store) {
			IWMPSliderCtrlEvents_SinkHelper sink = new IWMPSliderCtrlEvents_SinkHelper();
			m_ConnectionPoint.Advise(sink, out sink.m_dwCookie);
			store(sink);
			m_aEventSinkHelpers.Add(sink);
		}

		/// <summary>
		/// Unadvises and forgets the first sink that <paramref name="holds"/> the handler, if any.
		/// </summary>
		private void Remove(Predicate<IWMPSliderCtrlEvents_SinkHelper> holds) {
			IWMPSliderCtrlEvents_SinkHelper sink = m_aEventSinkHelpers.Find(holds);
			if (null != sink) {
				m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				m_aEventSinkHelpers.Remove(sink);
			}
		}

		public event IWMPSliderCtrlEvents_ondragbeginEventHandler ondragbegin {
			add { Add(sink => sink.m_ondragbeginDelegate = value); }
			remove { Remove(sink => sink.m_ondragbeginDelegate == value); }
		}

		public event IWMPSliderCtrlEvents_ondragendEventHandler ondragend {
			add { Add(sink => sink.m_ondragendDelegate = value); }
			remove { Remove(sink => sink.m_ondragendDelegate == value); }
		}

		public event IWMPSliderCtrlEvents_onpositionchangeEventHandler onpositionchange {
			add { Add(sink => sink.m_onpositionchangeDelegate = value); }
			remove { Remove(sink => sink.m_onpositionchangeDelegate == value); }
		}
    }
}
