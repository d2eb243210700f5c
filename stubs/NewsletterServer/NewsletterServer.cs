// Replacement for the newsletter list server that EmailSubscription posts its form to
// (http://newsletter.example/subscribe): a small HTTP server on 127.0.0.1, on a free port, that
// takes the posted form and keeps the subscriptions in memory. The WWW stand-in reaches it when
// UNITY_WWW_HOSTS holds Hosts. It can be told to answer an error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class NewsletterServer : IDisposable
{
	public const string Host = "newsletter.example";

	/// <summary>Each form taken, field by field (name, email, Igrica, list).</summary>
	public readonly List<Dictionary<string, string>> subscriptions = new List<Dictionary<string, string>>();

	/// <summary>Answer 500 to every request and keep nothing.</summary>
	public bool answerError;

	readonly HttpListener listener = new HttpListener();

	public int Port { get; private set; }

	/// <summary>The UNITY_WWW_HOSTS value that points the game's host here.</summary>
	public string Hosts { get { return Host + "=127.0.0.1:" + Port; } }

	public NewsletterServer()
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		Port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
		listener.Start();
		listener.BeginGetContext(Answer, null);
	}

	void Answer(IAsyncResult result)
	{
		HttpListenerContext context;
		try
		{
			context = listener.EndGetContext(result);
			listener.BeginGetContext(Answer, null);
		}
		catch (Exception)
		{
			return;
		}
		HttpListenerRequest request = context.Request;
		int status = 200;
		string body = "{\"result\":\"subscribed\"}";
		if (answerError)
		{
			status = 500;
			body = "{\"error\":\"list unavailable\"}";
		}
		else if (request.HttpMethod != "POST" || request.Url.AbsolutePath != "/subscribe")
		{
			status = 404;
			body = "{\"error\":\"not found\"}";
		}
		else
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (string pair in new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] nameAndValue = pair.Split('=', 2);
				form[Unescape(nameAndValue[0])] = nameAndValue.Length > 1 ? Unescape(nameAndValue[1]) : "";
			}
			lock (subscriptions) subscriptions.Add(form);
		}
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		context.Response.StatusCode = status;
		context.Response.ContentType = "application/json";
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	static string Unescape(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }

	public void Dispose()
	{
		listener.Close();
	}
}
