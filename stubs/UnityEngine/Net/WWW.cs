// Stand-in for UnityEngine.WWW and WWWForm: real HTTP (System.Net.Http), started in the background when the WWW is made.
// Game time runs much faster than the network: a request takes a quarter second of game time, then the first look at
// its state waits for its answer.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		byte[] body = new byte[0];
		string failure;
		volatile bool done;
		readonly Task sending;
		readonly float answerAt = Time.unscaledTime + 0.25f;

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

		public WWW(string url, byte[] postData) : this(url, postData, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
				request.Content = new ByteArrayContent(postData);
			if (headers != null)
				foreach (KeyValuePair<string, string> h in headers)
					if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
						request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
			sending = Task.Run(() => Send(request));
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await client.SendAsync(request, cancel.Token))
				{
					body = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			done = true;
		}

		bool Finished
		{
			get
			{
				if (Time.unscaledTime < answerAt) return false;
				// Reading the state blocks the calling thread for up to 15 seconds until the
				// request ends, whereas Unity's WWW never blocks and keeps reporting not done
				// until the download finishes.
				if (!done) sending.Wait(TimeSpan.FromSeconds(15));
				return done;
			}
		}

		public bool isDone { get { return Finished; } }
		/// <summary>
		/// Progress jumps straight from 0 to 1 here, whereas Unity reports partial progress during
		/// the download.
		/// </summary>
		public float progress { get { return Finished ? 1f : 0f; } }
		public string error { get { return Finished ? failure : null; } }
		public byte[] bytes { get { return Finished ? body : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public override bool keepWaiting { get { return !Finished; } }

		public void Dispose()
		{
			if (!done) cancel.Cancel();
		}
	}

	public class WWWForm
	{
		readonly StringBuilder fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0) fields.Append('&');
			fields.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}

		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public byte[] data { get { return Encoding.UTF8.GetBytes(fields.ToString()); } }

		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}
	}
}
