namespace WMPLib {

	/// <summary>
	/// The objects and states that the player's events hand on. The sinks forward them without
	/// reading them, so no member or value is declared here.
	/// </summary>
    public interface IWMPSyncDevice {
    }

    public interface IWMPCdromRip {
    }

    public interface IWMPCdromBurn {
    }

    public interface IWMPLibrary {
    }

    public enum WMPDeviceStatus {
    }

    public enum WMPSyncState {
    }

    public enum WMPRipState {
    }

    public enum WMPBurnState {
    }

    public enum WMPFolderScanState {
    }

    public enum WMPStringCollectionChangeEventType {
    }

    public enum WMPPlaylistChangeEventType {
    }
}
