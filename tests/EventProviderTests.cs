/*
 * Checks both event providers against ConnectableObject controls: raised events reach only the
 * handlers added for them, a removed handler's sink is unadvised, and slider events arrive in the
 * order they were raised.
 */
using System.Collections.Generic;
using WMPLib;
using Xunit;

public class EventProviderTests
{
	[Fact]
	public void PlayerEventsReachTheirHandlersUntilRemoved()
	{
		var player = new ConnectableObject<_WMPOCXEvents>();
		var events = new _WMPOCXEvents_EventProvider(player);
		var received = new List<string>();
		_WMPOCXEvents_PlayStateChangeEventHandler onPlayState = state => received.Add("PlayStateChange " + state);
		events.PlayStateChange += onPlayState;
		events.PositionChange += (oldPosition, newPosition) => received.Add("PositionChange " + oldPosition + " " + newPosition);

		player.Raise(sink => sink.PlayStateChange(3));
		player.Raise(sink => sink.PositionChange(1.5, 2.5));
		// No handler was added for StatusChange, and the assertion below expects this raise to add
		// nothing to received.
		player.Raise(sink => sink.StatusChange());
		Assert.Equal(new[] { "PlayStateChange 3", "PositionChange 1.5 2.5" }, received);

		events.PlayStateChange -= onPlayState;
		// Two sinks were advised, one per handler. Removing onPlayState by the same delegate
		// instance unadvises its sink and leaves only the PositionChange one.
		Assert.Single(player.Sinks);
		player.Raise(sink => sink.PlayStateChange(4));
		// The count stays 2 because the removed handler's sink no longer receives the raise.
		Assert.Equal(2, received.Count);
	}

	[Fact]
	public void SliderEventsReachTheirOwnHandlersInOrder()
	{
		var slider = new ConnectableObject<IWMPSliderCtrlEvents>();
		var events = new IWMPSliderCtrlEvents_EventProvider(slider);
		var received = new List<string>();
		events.ondragbegin += () => received.Add("ondragbegin");
		events.onpositionchange += () => received.Add("onpositionchange");
		events.ondragend += () => received.Add("ondragend");

		slider.Raise(sink => sink.ondragbegin());
		slider.Raise(sink => sink.onpositionchange());
		slider.Raise(sink => sink.ondragend());
		Assert.Equal(new[] { "ondragbegin", "onpositionchange", "ondragend" }, received);
	}
}
