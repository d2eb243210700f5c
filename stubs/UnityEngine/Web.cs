// Stand-in for the Unity engine's WWW and WWWForm (not Unity itself): a real HTTP request. The
// environment variable UNITY_WWW_HOSTS ("host=host:port,...") points a host the game names at one
// on this machine, so that a run reaches no other address.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public readonly Dictionary<string, string> headers = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? "")))); }
		}
	}

	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		public string error;

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Redirect(url)) { Content = new ByteArrayContent(postData) };
			request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			foreach (KeyValuePair<string, string> h in headers ?? new Dictionary<string, string>())
			{
				// Any Content-Type given here is dropped in favor of the form type; Unity sends
				// the caller's.
				if (h.Key != "Content-Type") request.Headers.TryAddWithoutValidation(h.Key, h.Value);
			}
			task = Send(request);
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				// The response is read for its status only; Unity's WWW keeps the body in text and
				// bytes.
				HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception ex)
			{
				error = ex.Message;
			}
		}

		static string Redirect(string url)
		{
			UriBuilder uri = new UriBuilder(url);
			foreach (string pair in (Environment.GetEnvironmentVariable("UNITY_WWW_HOSTS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = pair.Split('=');
				if (parts.Length != 2 || !string.Equals(parts[0], uri.Host, StringComparison.OrdinalIgnoreCase)) continue;
				string[] target = parts[1].Split(':');
				uri.Host = target[0];
				if (target.Length > 1) uri.Port = int.Parse(target[1]);
			}
			return uri.Uri.ToString();
		}

		public override bool keepWaiting { get { return !task.IsCompleted; } }
	}
}
