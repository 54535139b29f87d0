// Stands in for the Unity engine: WWW and WWWForm, doing real HTTP with System.Net.Http.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	// One request running in the background; Done flips when the answer (or the failure) is in.
	internal sealed class WebCall
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

		volatile bool m_Done;
		public byte[] Bytes = new byte[0];
		public string Error;
		public long Status;

		public WebCall(string method, string url, byte[] body, Dictionary<string, string> headers)
		{
			Uri uri;
			if (Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile)
				EngineHost.AddRequest(Task.Run(() => ReadFile(uri.LocalPath)));
			else
				EngineHost.AddRequest(Run(method, url, body, headers));
		}

		// file:// addresses read the local file.
		void ReadFile(string path)
		{
			try
			{
				Bytes = File.ReadAllBytes(path);
				Status = 200;
			}
			catch (Exception)
			{
				Error = "Couldn't open file " + path;
			}
			finally
			{
				m_Done = true;
			}
		}

		public bool Done
		{
			get { return m_Done; }
		}

		async Task Run(string method, string url, byte[] body, Dictionary<string, string> headers)
		{
			try
			{
				using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), url))
				{
					if (body != null)
						request.Content = new ByteArrayContent(body);
					if (headers != null)
						foreach (KeyValuePair<string, string> h in headers)
						{
							if (h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
							{
								if (request.Content == null)
									request.Content = new ByteArrayContent(new byte[0]);
								request.Content.Headers.Remove(h.Key);
								request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
							}
							else
								request.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					using (HttpResponseMessage response = await s_Client.SendAsync(request).ConfigureAwait(false))
					{
						Status = (int)response.StatusCode;
						Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						if (!response.IsSuccessStatusCode)
							Error = Status + " " + response.ReasonPhrase;
					}
				}
			}
			catch (HttpRequestException e)
			{
				Error = Describe(e, url);
			}
			catch (Exception e)
			{
				Error = e.Message;
			}
			finally
			{
				m_Done = true;
			}
		}

		// Failures worded as the engine's network layer words them.
		static string Describe(HttpRequestException e, string url)
		{
			SocketException socket = e.InnerException as SocketException;
			Uri uri;
			string host = Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.Host : url;
			if (socket != null && (socket.SocketErrorCode == SocketError.HostNotFound || socket.SocketErrorCode == SocketError.TryAgain || socket.SocketErrorCode == SocketError.NoData))
				return "Could not resolve host: " + host;
			if (socket != null && socket.SocketErrorCode == SocketError.ConnectionRefused)
				return "Failed to connect to " + host + " port " + (uri != null ? uri.Port : 80) + ": Connection refused";
			return e.Message;
		}
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly WebCall m_Call;
		readonly string m_Url;

		public WWW(string url) : this(url, (byte[])null, null)
		{
		}

		// Without post data the request is a GET, with it a POST.
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			m_Call = new WebCall(postData == null ? "GET" : "POST", url, postData, headers);
		}

		public string url
		{
			get { return m_Url; }
		}

		public override bool keepWaiting
		{
			get { return !m_Call.Done; }
		}

		public string error
		{
			get { return m_Call.Done ? m_Call.Error : null; }
		}

		public byte[] bytes
		{
			get { return m_Call.Done ? m_Call.Bytes : new byte[0]; }
		}

		/// <summary>
		/// This stub always decodes the body as UTF-8. Unity's WWW takes the encoding from the
		/// charset in the response's Content-Type header when one is given.
		/// </summary>
		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}

		// An asset bundle in the form AssetBundle reads, or null (with an error logged) for anything else.
		public AssetBundle assetBundle
		{
			get
			{
				if (!m_Call.Done)
					return null;
				if (m_AssetBundle == null)
				{
					m_AssetBundle = AssetBundle.LoadFromMemory(m_Call.Bytes);
					if (m_AssetBundle == null)
						Debug.LogError("The AssetBundle '" + m_Url + "' can't be loaded because it is not a valid AssetBundle.");
				}
				return m_AssetBundle;
			}
		}

		AssetBundle m_AssetBundle;

		public void Dispose()
		{
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}

	// Sent form-urlencoded.
	public class WWWForm
	{
		sealed class Field
		{
			public string Name;
			public byte[] Data;
		}

		readonly List<Field> m_Fields = new List<Field>();

		public void AddField(string fieldName, string value)
		{
			AddField(fieldName, value, Encoding.UTF8);
		}

		public void AddField(string fieldName, string value, Encoding e)
		{
			m_Fields.Add(new Field { Name = fieldName, Data = e.GetBytes(value ?? "") });
		}

		public byte[] data
		{
			get
			{
				List<string> pairs = new List<string>();
				foreach (Field f in m_Fields)
					pairs.Add(WWW.EscapeURL(f.Name) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(f.Data)));
				return Encoding.UTF8.GetBytes(string.Join("&", pairs));
			}
		}
	}
}

namespace UnityEngine.Networking
{
	// The game's scripts name this namespace; nothing in it is used.
}
