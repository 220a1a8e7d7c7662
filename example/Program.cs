// The hosts' part, played by the stand-ins in stubs/: renders a VXML file through the VWS stand-in,
// then raises player and slider events and prints what their handlers receive.
using System;
using System.IO;
using System.Net;
using VoiceSynth;
using WMPLib;

var server = new VoiceServer("example-device", "example-key");
WebRequest.DefaultWebProxy = new WebProxy(server.Address);
var voice = new NetVocaloidFlex("example-device", "example-key");
string path = voice.GetVoiceData(File.ReadAllText(args[0]), args[1]);
Console.WriteLine($"voice data: {path}, {new FileInfo(path).Length} bytes, SHA-1 {voice.GetSHA1File(path)}");

var player = new ConnectableObject<_WMPOCXEvents>();
var playerEvents = new _WMPOCXEvents_EventProvider(player);
playerEvents.PlayStateChange += state => Console.WriteLine($"PlayStateChange({state})");
playerEvents.PositionChange += (oldPosition, newPosition) => Console.WriteLine($"PositionChange({oldPosition}, {newPosition})");
player.Raise(sink => sink.PlayStateChange(3));
player.Raise(sink => sink.PositionChange(0, 12.5));

var slider = new ConnectableObject<IWMPSliderCtrlEvents>();
var sliderEvents = new IWMPSliderCtrlEvents_EventProvider(slider);
sliderEvents.ondragbegin += () => Console.WriteLine("ondragbegin()");
sliderEvents.onpositionchange += () => Console.WriteLine("onpositionchange()");
sliderEvents.ondragend += () => Console.WriteLine("ondragend()");
slider.Raise(sink => sink.ondragbegin());
slider.Raise(sink => sink.onpositionchange());
slider.Raise(sink => sink.ondragend());
