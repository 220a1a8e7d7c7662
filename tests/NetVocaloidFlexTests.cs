/*
 * Drives NetVocaloidFlex against a local VoiceServer set as the default web proxy. A full render
 * downloads the placeholder WAV and finalizes ticket 1. A wrong key surfaces the server's error
 * message and writes no file. A server that answers "working" to five queries makes the call throw
 * without finalizing. The string and file SHA-1 helpers agree.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using VoiceSynth;
using Xunit;

public class NetVocaloidFlexTests
{
	const string Vxml = "<vxml><text>la la</text></vxml>";

	[Fact]
	public void GetVoiceDataDownloadsTheRenderedFileAndFinalizes()
	{
		var server = new VoiceServer("dev1", "key1");
		// The process-wide default proxy sends the client's requests to this test's server. Each
		// test sets it again because every test starts its own server on a new port.
		WebRequest.DefaultWebProxy = new WebProxy(server.Address);
		string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");

		string path = new NetVocaloidFlex("dev1", "key1").GetVoiceData(Vxml, fileName);

		Assert.Equal(Path.GetFullPath(fileName), path);
		byte[] wav = File.ReadAllBytes(path);
		Assert.Equal("RIFF", Encoding.ASCII.GetString(wav, 0, 4));
		Assert.Equal(new[] { Vxml }, server.Received);
		// The server numbers tickets from 1, so this test's only request gets ticket 1.
		Assert.Equal(new[] { "1" }, server.Finalized);
		File.Delete(path);
	}

	[Fact]
	public void GetVoiceDataWithAWrongKeyThrowsTheServersMessage()
	{
		var server = new VoiceServer("dev1", "key1");
		WebRequest.DefaultWebProxy = new WebProxy(server.Address);
		string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");

		var error = Assert.Throws<Exception>(() => new NetVocaloidFlex("dev1", "wrong").GetVoiceData(Vxml, fileName));

		Assert.Equal("authentication failed", error.Message);
		Assert.False(File.Exists(fileName));
		Assert.Empty(server.Received);
	}

	[Fact]
	public void GetVoiceDataThrowsWhenTheTicketIsStillWorkingAfterFiveQueries()
	{
		var server = new VoiceServer("dev1", "key1") { WorkingQueries = 5 };
		WebRequest.DefaultWebProxy = new WebProxy(server.Address);
		string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");

		Assert.Throws<Exception>(() => new NetVocaloidFlex("dev1", "key1").GetVoiceData(Vxml, fileName));

		Assert.False(File.Exists(fileName));
		Assert.Empty(server.Finalized);
	}

	[Fact]
	public void Sha1HexOfStringAndFileAgree()
	{
		var voice = new NetVocaloidFlex("dev1", "key1");
		string fileName = Path.GetTempFileName();
		// File.WriteAllText writes UTF-8 without a byte-order mark, so the file holds the same
		// three bytes as the string and both digests must match.
		File.WriteAllText(fileName, "abc");

		Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", voice.GetSHA1String("abc"));
		Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", voice.GetSHA1File(fileName));
		File.Delete(fileName);
	}
}
