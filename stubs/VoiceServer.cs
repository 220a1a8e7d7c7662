// Stand-in for the voice synthesis web service (VWS): it checks the signature, keeps tickets and serves a silent placeholder WAV; it renders no voice.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

public class VoiceServer
{
	private readonly string devid;
	private readonly string devkey;
	private readonly HttpListener listener = new HttpListener();
	private readonly Dictionary<string, int> queries = new Dictionary<string, int>();
	private int lastTicket;

	/// <summary>The address to give WebRequest.DefaultWebProxy.</summary>
	public string Address { get; }

	/// <summary>The VXML texts received, in order.</summary>
	public List<string> Received { get; } = new List<string>();

	/// <summary>The tickets finalized, in order.</summary>
	public List<string> Finalized { get; } = new List<string>();

	/// <summary>How many queries of a ticket are answered "working" before it is done.</summary>
	public int WorkingQueries { get; set; } = 1;

	public VoiceServer(string devId, string devKey)
	{
		devid = devId;
		devkey = devKey;
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Address = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add("http://+:" + port + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	private void Serve()
	{
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			byte[] body = Answer(context.Request);
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	private byte[] Answer(HttpListenerRequest request)
	{
		string path = request.Url.AbsolutePath;
		if (path.StartsWith("/files/") && path.EndsWith(".wav"))
			return Wav();

		var query = request.QueryString;
		string expected = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(devid + devkey + query["ctime"]))).ToLower();
		if (query["devid"] != devid || query["sign"] != expected)
			return Vws("error", new XElement("message", "authentication failed"));

		string ticket = query["id"];
		switch (query["ope"])
		{
			case "request":
				string vxml = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
				try
				{
					XDocument.Parse(vxml);
				}
				catch (XmlException e)
				{
					return Vws("error", new XElement("message", "bad VXML: " + e.Message));
				}
				Received.Add(vxml);
				ticket = (++lastTicket).ToString();
				queries[ticket] = 0;
				return Vws("ok", new XElement("ticketId", ticket), new XElement("retryAfter", 1));
			case "query" when ticket != null && queries.ContainsKey(ticket):
				if (queries[ticket]++ < WorkingQueries)
					return Vws("working", new XElement("retryAfter", 1));
				return Vws("done", new XElement("url", "http://api.example/files/" + ticket + ".wav"));
			case "done" when ticket != null && queries.Remove(ticket):
				Finalized.Add(ticket);
				return Vws("ok");
			case "query":
			case "done":
				return Vws("error", new XElement("message", "unknown ticket " + ticket));
		}
		return Vws("error", new XElement("message", "unknown ope " + query["ope"]));
	}

	private static byte[] Vws(string status, params XElement[] items)
	{
		return Encoding.UTF8.GetBytes(new XElement("vws", new XElement("status", status), items).ToString());
	}

	/// <summary>A RIFF WAV header, 16-bit mono PCM at 8000 Hz, and a tenth of a second of silence.</summary>
	private static byte[] Wav()
	{
		const int samples = 800;
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(Encoding.ASCII.GetBytes("RIFF"));
		writer.Write(36 + samples * 2);
		writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
		writer.Write(16);
		writer.Write((short)1);
		writer.Write((short)1);
		writer.Write(8000);
		writer.Write(16000);
		writer.Write((short)2);
		writer.Write((short)16);
		writer.Write(Encoding.ASCII.GetBytes("data"));
		writer.Write(samples * 2);
		writer.Write(new byte[samples * 2]);
		return stream.ToArray();
	}
}
