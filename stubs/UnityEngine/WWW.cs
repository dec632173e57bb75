// Stand-in for the Unity engine: WWW, a real HTTP GET. The request is made when the object is created and
// waited for there (at most 5 seconds), so a coroutine that yields on it resumes with the answer; no answer
// gives `error`, as in Unity, and so does every request while the device is offline. Like a hosts file, the
// environment variable PLAYER_HOSTS ("host=127.0.0.1:8080,other=...") points a host that the code names at
// this machine.
using System;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

		public string url { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }

		public WWW(string url)
		{
			this.url = url;
			text = "";
			if (Application.Offline)
			{
				error = "Unable to resolve host: no network connection";
				return;
			}
			foreach (string entry in (Environment.GetEnvironmentVariable("PLAYER_HOSTS") ?? "").Split(','))
			{
				string[] pair = entry.Split('=');
				Uri uri;
				if (pair.Length == 2 && Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.Host == pair[0].Trim())
					url = uri.Scheme + "://" + pair[1].Trim() + uri.PathAndQuery;
			}
			try
			{
				using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
				{
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public void Dispose()
		{
		}
	}
}
