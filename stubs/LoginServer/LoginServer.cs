// Stand-in for the game's login server that DailyReward asks: a small HTTP server on 127.0.0.1 that
// answers a device's POST {"appId","mac"} with {"status":"suc","info":{"num":n,"isLogin":1}} on its
// first request of a day, n being the day of its login streak (1..7, then again from 1; a missed day
// starts again from 1), and with "isLogin":0 on its later requests that day.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public class LoginServer : IDisposable
{
	class Streak { public DateTime last; public int day; }

	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, Streak> devices = new Dictionary<string, Streak>();

	/// <summary>The address it answers on, "http://127.0.0.1:port/".</summary>
	public readonly string Url;
	/// <summary>The server's clock; a test may move it on by days.</summary>
	public Func<DateTime> Now = () => DateTime.Now;

	public LoginServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(Url);
		listener.Start();
		Task.Run(Serve);
	}

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext ctx;
			try { ctx = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
			byte[] answer = Encoding.UTF8.GetBytes(Answer(body));
			ctx.Response.ContentType = "application/json";
			ctx.Response.OutputStream.Write(answer, 0, answer.Length);
			ctx.Response.Close();
		}
	}

	string Answer(string body)
	{
		string mac;
		try { mac = JsonDocument.Parse(body).RootElement.GetProperty("mac").GetString(); }
		catch (Exception) { return "{\"status\":\"fail\"}"; }
		DateTime today = Now().Date;
		lock (devices)
		{
			Streak s;
			if (!devices.TryGetValue(mac, out s)) devices[mac] = s = new Streak();
			if (s.last == today) return Reply(s.day, 0);
			s.day = s.last == today.AddDays(-1) ? s.day % 7 + 1 : 1;
			s.last = today;
			return Reply(s.day, 1);
		}
	}

	static string Reply(int num, int isLogin)
	{
		return "{\"status\":\"suc\",\"info\":{\"num\":" + num + ",\"isLogin\":" + isLogin + "}}";
	}

	public void Dispose() { listener.Close(); }
}
