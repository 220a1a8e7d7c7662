/*
 * Receives the _WMPOCXEvents callbacks that COM raises and relays each one, with its arguments
 * unchanged, to the .NET delegate held in the field named after that event. Every event method
 * takes the same three steps: read its delegate field into a local, return if that local is null,
 * otherwise invoke it synchronously on the calling thread. The internal constructor leaves
 * m_dwCookie at zero and every delegate null, so nothing is forwarded until code in the same
 * assembly assigns handlers. With ClassInterface None, COM reaches the object only through the
 * implemented event interface, and FHidden marks the type as hidden in the type library.
 */
namespace WMPLib {
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

	/// <summary>
	/// Helper class to expose COM connectable object events as .NET delegates.
    /// <see cref="WMPLib._WMPOCXEvents_SinkHelper"/>
    /// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _WMPOCXEvents_SinkHelper : _WMPOCXEvents {

		/// <summary>
		/// Reading m_DomainChangeDelegate once into a local means the null test and the call see
		/// the same value, so a handler cleared by another thread in between does not throw a
		/// NullReferenceException; each method below relies on this same copy-then-test step.
		/// </summary>
		public void DomainChange(string param0) {
			_WMPOCXEvents_DomainChangeEventHandler handler = m_DomainChangeDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// Parameterless events such as this one carry no data, so the handler learns only that the
		/// event occurred; when no delegate is set, the call returns without effect.
		/// </summary>
		public void SwitchedToPlayerApplication() {
			_WMPOCXEvents_SwitchedToPlayerApplicationEventHandler handler = m_SwitchedToPlayerApplicationDelegate;
			if (null != handler) {
				handler();
			}
		}

		public void SwitchedToControl() {
			_WMPOCXEvents_SwitchedToControlEventHandler handler = m_SwitchedToControlDelegate;
			if (null != handler) {
				handler();
			}
		}

		public void PlayerDockedStateChange() {
			_WMPOCXEvents_PlayerDockedStateChangeEventHandler handler = m_PlayerDockedStateChangeDelegate;
			if (null != handler) {
				handler();
			}
		}

		public void PlayerReconnect() {
			_WMPOCXEvents_PlayerReconnectEventHandler handler = m_PlayerReconnectDelegate;
			if (null != handler) {
				handler();
			}
		}

		/// <summary>
		/// The two short and two int values reach the handler in the order they arrive, with no
		/// range check or conversion; DoubleClick and the three mouse methods below share this
		/// signature and behave the same way.
		/// </summary>
		public void Click(short param0, short param1, int param2, int param3) {
			_WMPOCXEvents_ClickEventHandler handler = m_ClickDelegate;
			if (null != handler) {
				handler(param0, param1, param2, param3);
			}
		}

		public void DoubleClick(short param0, short param1, int param2, int param3) {
			_WMPOCXEvents_DoubleClickEventHandler handler = m_DoubleClickDelegate;
			if (null != handler) {
				handler(param0, param1, param2, param3);
			}
		}

		/// <summary>
		/// KeyDown and KeyUp forward two short values and KeyPress forwards one; none of them
		/// inspects or filters the values before calling the delegate.
		/// </summary>
		public void KeyDown(short param0, short param1) {
			_WMPOCXEvents_KeyDownEventHandler handler = m_KeyDownDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void KeyPress(short param0) {
			_WMPOCXEvents_KeyPressEventHandler handler = m_KeyPressDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void KeyUp(short param0, short param1) {
			_WMPOCXEvents_KeyUpEventHandler handler = m_KeyUpDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void MouseDown(short param0, short param1, int param2, int param3) {
			_WMPOCXEvents_MouseDownEventHandler handler = m_MouseDownDelegate;
			if (null != handler) {
				handler(param0, param1, param2, param3);
			}
		}

		public void MouseMove(short param0, short param1, int param2, int param3) {
			_WMPOCXEvents_MouseMoveEventHandler handler = m_MouseMoveDelegate;
			if (null != handler) {
				handler(param0, param1, param2, param3);
			}
		}

		public void MouseUp(short param0, short param1, int param2, int param3) {
			_WMPOCXEvents_MouseUpEventHandler handler = m_MouseUpDelegate;
			if (null != handler) {
				handler(param0, param1, param2, param3);
			}
		}

		/// <summary>
		/// The IWMPSyncDevice reference is passed on exactly as received, null included, without
		/// lookup or wrapping; any exception the delegate throws propagates back to whoever invoked
		/// this method.
		/// </summary>
		public void DeviceConnect(IWMPSyncDevice param0) {
			_WMPOCXEvents_DeviceConnectEventHandler handler = m_DeviceConnectDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void DeviceDisconnect(IWMPSyncDevice param0) {
			_WMPOCXEvents_DeviceDisconnectEventHandler handler = m_DeviceDisconnectDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void DeviceStatusChange(IWMPSyncDevice param0, WMPDeviceStatus param1) {
			_WMPOCXEvents_DeviceStatusChangeEventHandler handler = m_DeviceStatusChangeDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void DeviceSyncStateChange(IWMPSyncDevice param0, WMPSyncState param1) {
			_WMPOCXEvents_DeviceSyncStateChangeEventHandler handler = m_DeviceSyncStateChangeDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		/// <summary>
		/// The second argument is typed object and is forwarded untouched, so any conversion to a
		/// more specific type is left to the handler; CdromRipMediaError and CdromBurnMediaError
		/// below treat their object argument the same way.
		/// </summary>
		public void DeviceSyncError(IWMPSyncDevice param0, object param1) {
			_WMPOCXEvents_DeviceSyncErrorEventHandler handler = m_DeviceSyncErrorDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void CreatePartnershipComplete(IWMPSyncDevice param0, int param1) {
			_WMPOCXEvents_CreatePartnershipCompleteEventHandler handler = m_CreatePartnershipCompleteDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		/// <summary>
		/// Both long values are forwarded without narrowing, so the handler receives the full
		/// 64-bit range, and the int argument likewise arrives exactly as supplied.
		/// </summary>
		public void DeviceEstimation(IWMPSyncDevice param0, int param1, long param2, long param3) {
			_WMPOCXEvents_DeviceEstimationEventHandler handler = m_DeviceEstimationDelegate;
			if (null != handler) {
				handler(param0, param1, param2, param3);
			}
		}

		public void CdromRipStateChange(IWMPCdromRip param0, WMPRipState param1) {
			_WMPOCXEvents_CdromRipStateChangeEventHandler handler = m_CdromRipStateChangeDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void CdromRipMediaError(IWMPCdromRip param0, object param1) {
			_WMPOCXEvents_CdromRipMediaErrorEventHandler handler = m_CdromRipMediaErrorDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void CdromBurnStateChange(IWMPCdromBurn param0, WMPBurnState param1) {
			_WMPOCXEvents_CdromBurnStateChangeEventHandler handler = m_CdromBurnStateChangeDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void CdromBurnMediaError(IWMPCdromBurn param0, object param1) {
			_WMPOCXEvents_CdromBurnMediaErrorEventHandler handler = m_CdromBurnMediaErrorDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void CdromBurnError(IWMPCdromBurn param0, int param1) {
			_WMPOCXEvents_CdromBurnErrorEventHandler handler = m_CdromBurnErrorDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		/// <summary>
		/// LibraryConnect and LibraryDisconnect forward an IWMPLibrary reference with no
		/// bookkeeping here, so this helper keeps no record of which libraries are connected.
		/// </summary>
		public void LibraryConnect(IWMPLibrary param0) {
			_WMPOCXEvents_LibraryConnectEventHandler handler = m_LibraryConnectDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void LibraryDisconnect(IWMPLibrary param0) {
			_WMPOCXEvents_LibraryDisconnectEventHandler handler = m_LibraryDisconnectDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// The WMPFolderScanState value is relayed on its own; as with every enum argument here,
		/// nothing checks that it is a defined member.
		/// </summary>
		public void FolderScanStateChange(WMPFolderScanState param0) {
			_WMPOCXEvents_FolderScanStateChangeEventHandler handler = m_FolderScanStateChangeDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// An object, an enum value and an int are passed through by position; an enum value
		/// outside the defined members is still forwarded, because C# enums do not restrict their
		/// underlying value.
		/// </summary>
		public void StringCollectionChange(object param0, WMPStringCollectionChangeEventType param1, int param2) {
			_WMPOCXEvents_StringCollectionChangeEventHandler handler = m_StringCollectionChangeDelegate;
			if (null != handler) {
				handler(param0, param1, param2);
			}
		}

		public void MediaCollectionMediaAdded(object param0) {
			_WMPOCXEvents_MediaCollectionMediaAddedEventHandler handler = m_MediaCollectionMediaAddedDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void MediaCollectionMediaRemoved(object param0) {
			_WMPOCXEvents_MediaCollectionMediaRemovedEventHandler handler = m_MediaCollectionMediaRemovedDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// The int is forwarded raw rather than as an enum, so interpreting the number rests with
		/// the handler; PlayStateChange and the other int-only events below behave alike.
		/// </summary>
		public void OpenStateChange(int param0) {
			_WMPOCXEvents_OpenStateChangeEventHandler handler = m_OpenStateChangeDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void PlayStateChange(int param0) {
			_WMPOCXEvents_PlayStateChangeEventHandler handler = m_PlayStateChangeDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void AudioLanguageChange(int param0) {
			_WMPOCXEvents_AudioLanguageChangeEventHandler handler = m_AudioLanguageChangeDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void StatusChange() {
			_WMPOCXEvents_StatusChangeEventHandler handler = m_StatusChangeDelegate;
			if (null != handler) {
				handler();
			}
		}

		/// <summary>
		/// Both strings reach the handler unchanged, including null or empty values, since this
		/// method performs no validation before the call.
		/// </summary>
		public void ScriptCommand(string param0, string param1) {
			_WMPOCXEvents_ScriptCommandEventHandler handler = m_ScriptCommandDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void NewStream() {
			_WMPOCXEvents_NewStreamEventHandler handler = m_NewStreamDelegate;
			if (null != handler) {
				handler();
			}
		}

		public void Disconnect(int param0) {
			_WMPOCXEvents_DisconnectEventHandler handler = m_DisconnectDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// The bool is relayed as is, and no state is kept here, so repeated calls with the same
		/// value each invoke the handler again.
		/// </summary>
		public void Buffering(bool param0) {
			_WMPOCXEvents_BufferingEventHandler handler = m_BufferingDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// When the delegate field holds several combined handlers, invoking it runs each in the
		/// order it was added, and an exception from one stops the later ones from running.
		/// </summary>
		public void Error() {
			_WMPOCXEvents_ErrorEventHandler handler = m_ErrorDelegate;
			if (null != handler) {
				handler();
			}
		}

		/// <summary>
		/// The two ints and the string are forwarded in their received order, with nothing logged
		/// or recorded here.
		/// </summary>
		public void Warning(int param0, int param1, string param2) {
			_WMPOCXEvents_WarningEventHandler handler = m_WarningDelegate;
			if (null != handler) {
				handler(param0, param1, param2);
			}
		}

		public void EndOfStream(int param0) {
			_WMPOCXEvents_EndOfStreamEventHandler handler = m_EndOfStreamDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// The two double values go to the handler unrounded and in the same order, so any
		/// comparison between them is for the handler to make.
		/// </summary>
		public void PositionChange(double param0, double param1) {
			_WMPOCXEvents_PositionChangeEventHandler handler = m_PositionChangeDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void MarkerHit(int param0) {
			_WMPOCXEvents_MarkerHitEventHandler handler = m_MarkerHitDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void DurationUnitChange(int param0) {
			_WMPOCXEvents_DurationUnitChangeEventHandler handler = m_DurationUnitChangeDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void CdromMediaChange(int param0) {
			_WMPOCXEvents_CdromMediaChangeEventHandler handler = m_CdromMediaChangeDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// The object argument and the WMPPlaylistChangeEventType value pass through together,
		/// while CurrentPlaylistChange below forwards only the enum value.
		/// </summary>
		public void PlaylistChange(object param0, WMPPlaylistChangeEventType param1) {
			_WMPOCXEvents_PlaylistChangeEventHandler handler = m_PlaylistChangeDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void CurrentPlaylistChange(WMPPlaylistChangeEventType param0) {
			_WMPOCXEvents_CurrentPlaylistChangeEventHandler handler = m_CurrentPlaylistChangeDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void CurrentPlaylistItemAvailable(string param0) {
			_WMPOCXEvents_CurrentPlaylistItemAvailableEventHandler handler = m_CurrentPlaylistItemAvailableDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void MediaChange(object param0) {
			_WMPOCXEvents_MediaChangeEventHandler handler = m_MediaChangeDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void CurrentMediaItemAvailable(string param0) {
			_WMPOCXEvents_CurrentMediaItemAvailableEventHandler handler = m_CurrentMediaItemAvailableDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// Object-typed arguments here and in MediaChange above are not cast or checked for null
		/// before the call, so a null from the caller reaches the handler as null.
		/// </summary>
		public void CurrentItemChange(object param0) {
			_WMPOCXEvents_CurrentItemChangeEventHandler handler = m_CurrentItemChangeDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void MediaCollectionChange() {
			_WMPOCXEvents_MediaCollectionChangeEventHandler handler = m_MediaCollectionChangeDelegate;
			if (null != handler) {
				handler();
			}
		}

		public void MediaCollectionAttributeStringAdded(string param0, string param1) {
			_WMPOCXEvents_MediaCollectionAttributeStringAddedEventHandler handler = m_MediaCollectionAttributeStringAddedDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void MediaCollectionAttributeStringRemoved(string param0, string param1) {
			_WMPOCXEvents_MediaCollectionAttributeStringRemovedEventHandler handler = m_MediaCollectionAttributeStringRemovedDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		/// <summary>
		/// This is the only attribute-string event with three string arguments; like its Added and
		/// Removed neighbours, it forwards them in order without comparing or trimming them.
		/// </summary>
		public void MediaCollectionAttributeStringChanged(string param0, string param1, string param2) {
			_WMPOCXEvents_MediaCollectionAttributeStringChangedEventHandler handler = m_MediaCollectionAttributeStringChangedDelegate;
			if (null != handler) {
				handler(param0, param1, param2);
			}
		}

		public void PlaylistCollectionChange() {
			_WMPOCXEvents_PlaylistCollectionChangeEventHandler handler = m_PlaylistCollectionChangeDelegate;
			if (null != handler) {
				handler();
			}
		}

		public void PlaylistCollectionPlaylistAdded(string param0) {
			_WMPOCXEvents_PlaylistCollectionPlaylistAddedEventHandler handler = m_PlaylistCollectionPlaylistAddedDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		public void PlaylistCollectionPlaylistRemoved(string param0) {
			_WMPOCXEvents_PlaylistCollectionPlaylistRemovedEventHandler handler = m_PlaylistCollectionPlaylistRemovedDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// The string and bool are passed on together, so the handler gets both values from a
		/// single invocation; ModeChange below has the same string-and-bool shape.
		/// </summary>
		public void PlaylistCollectionPlaylistSetAsDeleted(string param0, bool param1) {
			_WMPOCXEvents_PlaylistCollectionPlaylistSetAsDeletedEventHandler handler = m_PlaylistCollectionPlaylistSetAsDeletedDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void ModeChange(string param0, bool param1) {
			_WMPOCXEvents_ModeChangeEventHandler handler = m_ModeChangeDelegate;
			if (null != handler) {
				handler(param0, param1);
			}
		}

		public void MediaError(object param0) {
			_WMPOCXEvents_MediaErrorEventHandler handler = m_MediaErrorDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// This is the last event relay, and like all the others it is synchronous, so control
		/// returns to the caller only after every attached handler has finished.
		/// </summary>
		public void OpenPlaylistSwitch(object param0) {
			_WMPOCXEvents_OpenPlaylistSwitchEventHandler handler = m_OpenPlaylistSwitchDelegate;
			if (null != handler) {
				handler(param0);
			}
		}

		/// <summary>
		/// Because the constructor is internal, only code inside the same assembly can create the
		/// helper; it zeroes m_dwCookie and sets every delegate field to null, so a fresh instance
		/// forwards no events until handlers are assigned.
		/// </summary>
		internal _WMPOCXEvents_SinkHelper() {
			m_dwCookie = 0;
			m_DomainChangeDelegate = null;
			m_SwitchedToPlayerApplicationDelegate = null;
			m_SwitchedToControlDelegate = null;
			m_PlayerDockedStateChangeDelegate = null;
			m_PlayerReconnectDelegate = null;
			m_ClickDelegate = null;
			m_DoubleClickDelegate = null;
			m_KeyDownDelegate = null;
			m_KeyPressDelegate = null;
			m_KeyUpDelegate = null;
			m_MouseDownDelegate = null;
			m_MouseMoveDelegate = null;
			m_MouseUpDelegate = null;
			m_DeviceConnectDelegate = null;
			m_DeviceDisconnectDelegate = null;
			m_DeviceStatusChangeDelegate = null;
			m_DeviceSyncStateChangeDelegate = null;
			m_DeviceSyncErrorDelegate = null;
			m_CreatePartnershipCompleteDelegate = null;
			m_DeviceEstimationDelegate = null;
			m_CdromRipStateChangeDelegate = null;
			m_CdromRipMediaErrorDelegate = null;
			m_CdromBurnStateChangeDelegate = null;
			m_CdromBurnMediaErrorDelegate = null;
			m_CdromBurnErrorDelegate = null;
			m_LibraryConnectDelegate = null;
			m_LibraryDisconnectDelegate = null;
			m_FolderScanStateChangeDelegate = null;
			m_StringCollectionChangeDelegate = null;
			m_MediaCollectionMediaAddedDelegate = null;
			m_MediaCollectionMediaRemovedDelegate = null;
			m_OpenStateChangeDelegate = null;
			m_PlayStateChangeDelegate = null;
			m_AudioLanguageChangeDelegate = null;
			m_StatusChangeDelegate = null;
			m_ScriptCommandDelegate = null;
			m_NewStreamDelegate = null;
			m_DisconnectDelegate = null;
			m_BufferingDelegate = null;
			m_ErrorDelegate = null;
			m_WarningDelegate = null;
			m_EndOfStreamDelegate = null;
			m_PositionChangeDelegate = null;
			m_MarkerHitDelegate = null;
			m_DurationUnitChangeDelegate = null;
			m_CdromMediaChangeDelegate = null;
			m_PlaylistChangeDelegate = null;
			m_CurrentPlaylistChangeDelegate = null;
			m_CurrentPlaylistItemAvailableDelegate = null;
			m_MediaChangeDelegate = null;
			m_CurrentMediaItemAvailableDelegate = null;
			m_CurrentItemChangeDelegate = null;
			m_MediaCollectionChangeDelegate = null;
			m_MediaCollectionAttributeStringAddedDelegate = null;
			m_MediaCollectionAttributeStringRemovedDelegate = null;
			m_MediaCollectionAttributeStringChangedDelegate = null;
			m_PlaylistCollectionChangeDelegate = null;
			m_PlaylistCollectionPlaylistAddedDelegate = null;
			m_PlaylistCollectionPlaylistRemovedDelegate = null;
			m_PlaylistCollectionPlaylistSetAsDeletedDelegate = null;
			m_ModeChangeDelegate = null;
			m_MediaErrorDelegate = null;
			m_OpenPlaylistSwitchDelegate = null;
		}

    }
}
