/*
 * Connects .NET event handlers to the media player control's events through the COM
 * connection-point protocol. The constructor asks the control, as an IConnectionPointContainer,
 * for the connection point of the _WMPOCXEvents interface and keeps it. After that, every += on an
 * event runs Add, which builds a new _WMPOCXEvents_SinkHelper, advises it on that point, puts the
 * handler in the sink's field for that event and records the sink. Every -= runs Remove, which
 * finds the first recorded sink whose field for that event equals the handler, unadvises it by its
 * cookie and drops it. The control calls the advised sinks itself; this class only manages which
 * sinks are advised.
 */
namespace WMPLib {
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices.ComTypes;

	/// <summary>
	/// Joins .NET handlers to the events of the media player control.
	/// Each handler added gets a sink of its own, advised on the control's connection point.
	/// </summary>
    public sealed class _WMPOCXEvents_EventProvider {

		/// <summary>
		/// Set once by the constructor and used by every Add and Remove. If the control is not an
		/// IConnectionPointContainer, the cast in the constructor throws InvalidCastException, and
		/// whatever FindConnectionPoint throws also ends construction.
		/// </summary>
		private readonly IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Holds one entry per handler currently added, in the order added, each sink holding
		/// exactly one handler and its cookie. Adding the same delegate twice to one event advises
		/// two sinks holding it, and one -= removes only the first of them.
		/// </summary>
		private readonly List<_WMPOCXEvents_SinkHelper> m_aEventSinkHelpers = new List<_WMPOCXEvents_SinkHelper>();

		/// <param name="control">The control, an IConnectionPointContainer.</param>
		public _WMPOCXEvents_EventProvider(object control) {
			// The GUID of the _WMPOCXEvents interface type names the outgoing interface whose
			// connection point is wanted. It sits in a local because FindConnectionPoint takes it
			// by ref.
			Guid riid = typeof(_WMPOCXEvents).GUID;
			((IConnectionPointContainer)control).FindConnectionPoint(ref riid, out m_ConnectionPoint);
		}

		/// <summary>
		/// Advises a new sink, keeps its cookie and lets <paramref name="store"/> put the handler in it.
		/// </summary>
		private void Add(Action<_WMPOCXEvents_SinkHelper> store) {
			// A fresh sink per handler, rather than one shared sink, is what lets Remove unadvise
			// a single handler by its own cookie while the others stay connected.
			_WMPOCXEvents_SinkHelper sink = new _WMPOCXEvents_SinkHelper();
			// Advise writes the cookie straight into the sink's public field. If Advise throws,
			// the sink never reaches the list, so no record exists without a connection.
			m_ConnectionPoint.Advise(sink, out sink.m_dwCookie);
			// store is the accessor's lambda, which sets only the field of the event being added;
			// the sink's other event fields stay null.
			store(sink);
			// Recorded only after Advise has returned, so every listed sink carries a cookie the
			// control issued.
			m_aEventSinkHelpers.Add(sink);
		}

		/// <summary>
		/// Unadvises and forgets the first sink that <paramref name="holds"/> the handler, if any.
		/// </summary>
		private void Remove(Predicate<_WMPOCXEvents_SinkHelper> holds) {
			// Find checks sinks in the order they were added and returns null when none matches.
			// Removing a handler that was never added, or was already removed, therefore does
			// nothing and throws nothing.
			_WMPOCXEvents_SinkHelper sink = m_aEventSinkHelpers.Find(holds);
			if (null != sink) {
				// Unadvise runs before the list removal; if it throws, the sink stays listed and a
				// later -= with the same handler finds and tries it again.
				m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				// Only this one sink leaves the list; sinks for other events, or other copies of
				// the same handler, stay advised.
				m_aEventSinkHelpers.Remove(sink);
			}
		}

		/// <summary>
		/// Each add accessor passes Add a lambda that captures value and writes it to this event's
		/// own sink field. The sink is created and advised inside Add, so each += makes one new
		/// connection on the control.
		/// </summary>
		public event _WMPOCXEvents_DomainChangeEventHandler DomainChange {
			add { Add(sink => sink.m_DomainChangeDelegate = value); }
			// The remove predicate tests the same field the add lambda set. Delegate == compares
			// target and method, so -= must pass the delegate that was added or one equal to it; a
			// second lambda written with the same body is a different method and matches nothing.
			remove { Remove(sink => sink.m_DomainChangeDelegate == value); }
		}

		public event _WMPOCXEvents_SwitchedToPlayerApplicationEventHandler SwitchedToPlayerApplication {
			add { Add(sink => sink.m_SwitchedToPlayerApplicationDelegate = value); }
			remove { Remove(sink => sink.m_SwitchedToPlayerApplicationDelegate == value); }
		}

		public event _WMPOCXEvents_SwitchedToControlEventHandler SwitchedToControl {
			add { Add(sink => sink.m_SwitchedToControlDelegate = value); }
			remove { Remove(sink => sink.m_SwitchedToControlDelegate == value); }
		}

		public event _WMPOCXEvents_PlayerDockedStateChangeEventHandler PlayerDockedStateChange {
			add { Add(sink => sink.m_PlayerDockedStateChangeDelegate = value); }
			remove { Remove(sink => sink.m_PlayerDockedStateChangeDelegate == value); }
		}

		public event _WMPOCXEvents_PlayerReconnectEventHandler PlayerReconnect {
			add { Add(sink => sink.m_PlayerReconnectDelegate = value); }
			remove { Remove(sink => sink.m_PlayerReconnectDelegate == value); }
		}

		public event _WMPOCXEvents_ClickEventHandler Click {
			add { Add(sink => sink.m_ClickDelegate = value); }
			remove { Remove(sink => sink.m_ClickDelegate == value); }
		}

		public event _WMPOCXEvents_DoubleClickEventHandler DoubleClick {
			add { Add(sink => sink.m_DoubleClickDelegate = value); }
			remove { Remove(sink => sink.m_DoubleClickDelegate == value); }
		}

		public event _WMPOCXEvents_KeyDownEventHandler KeyDown {
			add { Add(sink => sink.m_KeyDownDelegate = value); }
			remove { Remove(sink => sink.m_KeyDownDelegate == value); }
		}

		public event _WMPOCXEvents_KeyPressEventHandler KeyPress {
			add { Add(sink => sink.m_KeyPressDelegate = value); }
			remove { Remove(sink => sink.m_KeyPressDelegate == value); }
		}

		public event _WMPOCXEvents_KeyUpEventHandler KeyUp {
			add { Add(sink => sink.m_KeyUpDelegate = value); }
			remove { Remove(sink => sink.m_KeyUpDelegate == value); }
		}

		public event _WMPOCXEvents_MouseDownEventHandler MouseDown {
			add { Add(sink => sink.m_MouseDownDelegate = value); }
			remove { Remove(sink => sink.m_MouseDownDelegate == value); }
		}

		public event _WMPOCXEvents_MouseMoveEventHandler MouseMove {
			add { Add(sink => sink.m_MouseMoveDelegate = value); }
			remove { Remove(sink => sink.m_MouseMoveDelegate == value); }
		}

		public event _WMPOCXEvents_MouseUpEventHandler MouseUp {
			add { Add(sink => sink.m_MouseUpDelegate = value); }
			remove { Remove(sink => sink.m_MouseUpDelegate == value); }
		}

		/// <summary>
		/// The list holds each sink, and each sink holds its handler, so a handler and everything
		/// it captures stay reachable for as long as the provider lives and the handler is not
		/// removed.
		/// </summary>
		public event _WMPOCXEvents_DeviceConnectEventHandler DeviceConnect {
			add { Add(sink => sink.m_DeviceConnectDelegate = value); }
			remove { Remove(sink => sink.m_DeviceConnectDelegate == value); }
		}

		public event _WMPOCXEvents_DeviceDisconnectEventHandler DeviceDisconnect {
			add { Add(sink => sink.m_DeviceDisconnectDelegate = value); }
			remove { Remove(sink => sink.m_DeviceDisconnectDelegate == value); }
		}

		public event _WMPOCXEvents_DeviceStatusChangeEventHandler DeviceStatusChange {
			add { Add(sink => sink.m_DeviceStatusChangeDelegate = value); }
			remove { Remove(sink => sink.m_DeviceStatusChangeDelegate == value); }
		}

		public event _WMPOCXEvents_DeviceSyncStateChangeEventHandler DeviceSyncStateChange {
			add { Add(sink => sink.m_DeviceSyncStateChangeDelegate = value); }
			remove { Remove(sink => sink.m_DeviceSyncStateChangeDelegate == value); }
		}

		public event _WMPOCXEvents_DeviceSyncErrorEventHandler DeviceSyncError {
			add { Add(sink => sink.m_DeviceSyncErrorDelegate = value); }
			remove { Remove(sink => sink.m_DeviceSyncErrorDelegate == value); }
		}

		public event _WMPOCXEvents_CreatePartnershipCompleteEventHandler CreatePartnershipComplete {
			add { Add(sink => sink.m_CreatePartnershipCompleteDelegate = value); }
			remove { Remove(sink => sink.m_CreatePartnershipCompleteDelegate == value); }
		}

		public event _WMPOCXEvents_DeviceEstimationEventHandler DeviceEstimation {
			add { Add(sink => sink.m_DeviceEstimationDelegate = value); }
			remove { Remove(sink => sink.m_DeviceEstimationDelegate == value); }
		}

		public event _WMPOCXEvents_CdromRipStateChangeEventHandler CdromRipStateChange {
			add { Add(sink => sink.m_CdromRipStateChangeDelegate = value); }
			remove { Remove(sink => sink.m_CdromRipStateChangeDelegate == value); }
		}

		public event _WMPOCXEvents_CdromRipMediaErrorEventHandler CdromRipMediaError {
			add { Add(sink => sink.m_CdromRipMediaErrorDelegate = value); }
			remove { Remove(sink => sink.m_CdromRipMediaErrorDelegate == value); }
		}

		public event _WMPOCXEvents_CdromBurnStateChangeEventHandler CdromBurnStateChange {
			add { Add(sink => sink.m_CdromBurnStateChangeDelegate = value); }
			remove { Remove(sink => sink.m_CdromBurnStateChangeDelegate == value); }
		}

		public event _WMPOCXEvents_CdromBurnMediaErrorEventHandler CdromBurnMediaError {
			add { Add(sink => sink.m_CdromBurnMediaErrorDelegate = value); }
			remove { Remove(sink => sink.m_CdromBurnMediaErrorDelegate == value); }
		}

		public event _WMPOCXEvents_CdromBurnErrorEventHandler CdromBurnError {
			add { Add(sink => sink.m_CdromBurnErrorDelegate = value); }
			remove { Remove(sink => sink.m_CdromBurnErrorDelegate == value); }
		}

		public event _WMPOCXEvents_LibraryConnectEventHandler LibraryConnect {
			add { Add(sink => sink.m_LibraryConnectDelegate = value); }
			remove { Remove(sink => sink.m_LibraryConnectDelegate == value); }
		}

		public event _WMPOCXEvents_LibraryDisconnectEventHandler LibraryDisconnect {
			add { Add(sink => sink.m_LibraryDisconnectDelegate = value); }
			remove { Remove(sink => sink.m_LibraryDisconnectDelegate == value); }
		}

		public event _WMPOCXEvents_FolderScanStateChangeEventHandler FolderScanStateChange {
			add { Add(sink => sink.m_FolderScanStateChangeDelegate = value); }
			remove { Remove(sink => sink.m_FolderScanStateChangeDelegate == value); }
		}

		public event _WMPOCXEvents_StringCollectionChangeEventHandler StringCollectionChange {
			add { Add(sink => sink.m_StringCollectionChangeDelegate = value); }
			remove { Remove(sink => sink.m_StringCollectionChangeDelegate == value); }
		}

		public event _WMPOCXEvents_MediaCollectionMediaAddedEventHandler MediaCollectionMediaAdded {
			add { Add(sink => sink.m_MediaCollectionMediaAddedDelegate = value); }
			remove { Remove(sink => sink.m_MediaCollectionMediaAddedDelegate == value); }
		}

		public event _WMPOCXEvents_MediaCollectionMediaRemovedEventHandler MediaCollectionMediaRemoved {
			add { Add(sink => sink.m_MediaCollectionMediaRemovedDelegate = value); }
			remove { Remove(sink => sink.m_MediaCollectionMediaRemovedDelegate == value); }
		}

		public event _WMPOCXEvents_OpenStateChangeEventHandler OpenStateChange {
			add { Add(sink => sink.m_OpenStateChangeDelegate = value); }
			remove { Remove(sink => sink.m_OpenStateChangeDelegate == value); }
		}

		/// <summary>
		/// To add or rename an event, three names must line up: the delegate type, the sink field
		/// of that type, and the field both lambdas here use. If the remove lambda tested a
		/// different field than add sets, -= would never find the sink and the handler would stay
		/// advised.
		/// </summary>
		public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange {
			add { Add(sink => sink.m_PlayStateChangeDelegate = value); }
			remove { Remove(sink => sink.m_PlayStateChangeDelegate == value); }
		}

		public event _WMPOCXEvents_AudioLanguageChangeEventHandler AudioLanguageChange {
			add { Add(sink => sink.m_AudioLanguageChangeDelegate = value); }
			remove { Remove(sink => sink.m_AudioLanguageChangeDelegate == value); }
		}

		public event _WMPOCXEvents_StatusChangeEventHandler StatusChange {
			add { Add(sink => sink.m_StatusChangeDelegate = value); }
			remove { Remove(sink => sink.m_StatusChangeDelegate == value); }
		}

		public event _WMPOCXEvents_ScriptCommandEventHandler ScriptCommand {
			add { Add(sink => sink.m_ScriptCommandDelegate = value); }
			remove { Remove(sink => sink.m_ScriptCommandDelegate == value); }
		}

		public event _WMPOCXEvents_NewStreamEventHandler NewStream {
			add { Add(sink => sink.m_NewStreamDelegate = value); }
			remove { Remove(sink => sink.m_NewStreamDelegate == value); }
		}

		public event _WMPOCXEvents_DisconnectEventHandler Disconnect {
			add { Add(sink => sink.m_DisconnectDelegate = value); }
			remove { Remove(sink => sink.m_DisconnectDelegate == value); }
		}

		public event _WMPOCXEvents_BufferingEventHandler Buffering {
			add { Add(sink => sink.m_BufferingDelegate = value); }
			remove { Remove(sink => sink.m_BufferingDelegate == value); }
		}

		public event _WMPOCXEvents_ErrorEventHandler Error {
			add { Add(sink => sink.m_ErrorDelegate = value); }
			remove { Remove(sink => sink.m_ErrorDelegate == value); }
		}

		public event _WMPOCXEvents_WarningEventHandler Warning {
			add { Add(sink => sink.m_WarningDelegate = value); }
			remove { Remove(sink => sink.m_WarningDelegate == value); }
		}

		public event _WMPOCXEvents_EndOfStreamEventHandler EndOfStream {
			add { Add(sink => sink.m_EndOfStreamDelegate = value); }
			remove { Remove(sink => sink.m_EndOfStreamDelegate == value); }
		}

		/// <summary>
		/// Handlers on PlayStateChange and PositionChange do not share a sink: one handler on each
		/// makes two list entries with two cookies, and removing one leaves the other connected.
		/// </summary>
		public event _WMPOCXEvents_PositionChangeEventHandler PositionChange {
			add { Add(sink => sink.m_PositionChangeDelegate = value); }
			remove { Remove(sink => sink.m_PositionChangeDelegate == value); }
		}

		public event _WMPOCXEvents_MarkerHitEventHandler MarkerHit {
			add { Add(sink => sink.m_MarkerHitDelegate = value); }
			remove { Remove(sink => sink.m_MarkerHitDelegate == value); }
		}

		public event _WMPOCXEvents_DurationUnitChangeEventHandler DurationUnitChange {
			add { Add(sink => sink.m_DurationUnitChangeDelegate = value); }
			remove { Remove(sink => sink.m_DurationUnitChangeDelegate == value); }
		}

		public event _WMPOCXEvents_CdromMediaChangeEventHandler CdromMediaChange {
			add { Add(sink => sink.m_CdromMediaChangeDelegate = value); }
			remove { Remove(sink => sink.m_CdromMediaChangeDelegate == value); }
		}

		public event _WMPOCXEvents_PlaylistChangeEventHandler PlaylistChange {
			add { Add(sink => sink.m_PlaylistChangeDelegate = value); }
			remove { Remove(sink => sink.m_PlaylistChangeDelegate == value); }
		}

		public event _WMPOCXEvents_CurrentPlaylistChangeEventHandler CurrentPlaylistChange {
			add { Add(sink => sink.m_CurrentPlaylistChangeDelegate = value); }
			remove { Remove(sink => sink.m_CurrentPlaylistChangeDelegate == value); }
		}

		public event _WMPOCXEvents_CurrentPlaylistItemAvailableEventHandler CurrentPlaylistItemAvailable {
			add { Add(sink => sink.m_CurrentPlaylistItemAvailableDelegate = value); }
			remove { Remove(sink => sink.m_CurrentPlaylistItemAvailableDelegate == value); }
		}

		public event _WMPOCXEvents_MediaChangeEventHandler MediaChange {
			add { Add(sink => sink.m_MediaChangeDelegate = value); }
			remove { Remove(sink => sink.m_MediaChangeDelegate == value); }
		}

		public event _WMPOCXEvents_CurrentMediaItemAvailableEventHandler CurrentMediaItemAvailable {
			add { Add(sink => sink.m_CurrentMediaItemAvailableDelegate = value); }
			remove { Remove(sink => sink.m_CurrentMediaItemAvailableDelegate == value); }
		}

		public event _WMPOCXEvents_CurrentItemChangeEventHandler CurrentItemChange {
			add { Add(sink => sink.m_CurrentItemChangeDelegate = value); }
			remove { Remove(sink => sink.m_CurrentItemChangeDelegate == value); }
		}

		public event _WMPOCXEvents_MediaCollectionChangeEventHandler MediaCollectionChange {
			add { Add(sink => sink.m_MediaCollectionChangeDelegate = value); }
			remove { Remove(sink => sink.m_MediaCollectionChangeDelegate == value); }
		}

		public event _WMPOCXEvents_MediaCollectionAttributeStringAddedEventHandler MediaCollectionAttributeStringAdded {
			add { Add(sink => sink.m_MediaCollectionAttributeStringAddedDelegate = value); }
			remove { Remove(sink => sink.m_MediaCollectionAttributeStringAddedDelegate == value); }
		}

		public event _WMPOCXEvents_MediaCollectionAttributeStringRemovedEventHandler MediaCollectionAttributeStringRemoved {
			add { Add(sink => sink.m_MediaCollectionAttributeStringRemovedDelegate = value); }
			remove { Remove(sink => sink.m_MediaCollectionAttributeStringRemovedDelegate == value); }
		}

		public event _WMPOCXEvents_MediaCollectionAttributeStringChangedEventHandler MediaCollectionAttributeStringChanged {
			add { Add(sink => sink.m_MediaCollectionAttributeStringChangedDelegate = value); }
			remove { Remove(sink => sink.m_MediaCollectionAttributeStringChangedDelegate == value); }
		}

		public event _WMPOCXEvents_PlaylistCollectionChangeEventHandler PlaylistCollectionChange {
			add { Add(sink => sink.m_PlaylistCollectionChangeDelegate = value); }
			remove { Remove(sink => sink.m_PlaylistCollectionChangeDelegate == value); }
		}

		public event _WMPOCXEvents_PlaylistCollectionPlaylistAddedEventHandler PlaylistCollectionPlaylistAdded {
			add { Add(sink => sink.m_PlaylistCollectionPlaylistAddedDelegate = value); }
			remove { Remove(sink => sink.m_PlaylistCollectionPlaylistAddedDelegate == value); }
		}

		public event _WMPOCXEvents_PlaylistCollectionPlaylistRemovedEventHandler PlaylistCollectionPlaylistRemoved {
			add { Add(sink => sink.m_PlaylistCollectionPlaylistRemovedDelegate = value); }
			remove { Remove(sink => sink.m_PlaylistCollectionPlaylistRemovedDelegate == value); }
		}

		public event _WMPOCXEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler PlaylistCollectionPlaylistSetAsDeleted {
			add { Add(sink => sink.m_PlaylistCollectionPlaylistSetAsDeletedDelegate = value); }
			remove { Remove(sink => sink.m_PlaylistCollectionPlaylistSetAsDeletedDelegate == value); }
		}

		public event _WMPOCXEvents_ModeChangeEventHandler ModeChange {
			add { Add(sink => sink.m_ModeChangeDelegate = value); }
			remove { Remove(sink => sink.m_ModeChangeDelegate == value); }
		}

		public event _WMPOCXEvents_MediaErrorEventHandler MediaError {
			add { Add(sink => sink.m_MediaErrorDelegate = value); }
			remove { Remove(sink => sink.m_MediaErrorDelegate == value); }
		}

		/// <summary>
		/// A sink stays advised on the control, and stays in the list, until its handler is removed
		/// with -=; nothing else in this class unadvises it.
		/// </summary>
		public event _WMPOCXEvents_OpenPlaylistSwitchEventHandler OpenPlaylistSwitch {
			add { Add(sink => sink.m_OpenPlaylistSwitchDelegate = value); }
			remove { Remove(sink => sink.m_OpenPlaylistSwitchDelegate == value); }
		}
    }
}
