// Stand-in for the media player and slider COM controls, which these machines lack: a connectable object that raises TEvents on the sinks advised on it, and nothing more.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;

public class ConnectableObject<TEvents> : IConnectionPointContainer, IConnectionPoint
{
	private int lastCookie;

	/// <summary>The advised sinks, by cookie.</summary>
	public Dictionary<int, TEvents> Sinks { get; } = new Dictionary<int, TEvents>();

	public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
	{
		if (riid != typeof(TEvents).GUID)
			throw new ArgumentException("No connection point for " + riid);
		ppCP = this;
	}

	public void Advise(object pUnkSink, out int pdwCookie)
	{
		pdwCookie = ++lastCookie;
		Sinks.Add(pdwCookie, (TEvents)pUnkSink);
	}

	public void Unadvise(int dwCookie)
	{
		Sinks.Remove(dwCookie);
	}

	/// <summary>Fires an event, as the control does: <paramref name="raise"/> is called on every advised sink.</summary>
	public void Raise(Action<TEvents> raise)
	{
		foreach (TEvents sink in Sinks.Values.ToList())
			raise(sink);
	}

	public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();
	public void GetConnectionInterface(out Guid pIID) => throw new NotImplementedException();
	public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotImplementedException();
	public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
}
