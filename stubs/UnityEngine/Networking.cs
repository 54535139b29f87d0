// Stands in for the Unity engine: WWW, WWWForm and UnityEngine.Networking.UnityWebRequest, doing real HTTP with System.Net.Http.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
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
		public string StatusLine;
		public long Status;
		public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();

		public WebCall(string method, string url, byte[] body, Dictionary<string, string> headers, int timeoutSeconds)
		{
			Uri uri;
			if (Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile)
				EngineHost.AddRequest(Task.Run(() => ReadFile(uri.LocalPath)));
			else
				EngineHost.AddRequest(Run(method, url, body, headers, timeoutSeconds));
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

		async Task Run(string method, string url, byte[] body, Dictionary<string, string> headers, int timeoutSeconds)
		{
			try
			{
				using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), url))
				using (CancellationTokenSource cancel = timeoutSeconds > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds)) : new CancellationTokenSource())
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
					using (HttpResponseMessage response = await s_Client.SendAsync(request, cancel.Token).ConfigureAwait(false))
					{
						Status = (int)response.StatusCode;
						StatusLine = "HTTP/" + response.Version + " " + Status + " " + response.ReasonPhrase;
						Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						Headers["STATUS"] = StatusLine;
						foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
							Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers)
							Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						if (!response.IsSuccessStatusCode)
							Error = Status + " " + response.ReasonPhrase;
					}
				}
			}
			catch (HttpRequestException e)
			{
				Error = Describe(e, url);
			}
			catch (OperationCanceledException)
			{
				Error = "Request timeout";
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

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, null)
		{
		}

		// Without post data the request is a GET, with it a POST.
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			m_Call = new WebCall(postData == null ? "GET" : "POST", url, postData, headers, 0);
		}

		public string url
		{
			get { return m_Url; }
		}

		public bool isDone
		{
			get { return m_Call.Done; }
		}

		public override bool keepWaiting
		{
			get { return !m_Call.Done; }
		}

		public float progress
		{
			get { return m_Call.Done ? 1f : 0f; }
		}

		public float uploadProgress
		{
			get { return m_Call.Done ? 1f : 0f; }
		}

		public string error
		{
			get { return m_Call.Done ? m_Call.Error : null; }
		}

		public byte[] bytes
		{
			get { return m_Call.Done ? m_Call.Bytes : new byte[0]; }
		}

		public int bytesDownloaded
		{
			get { return bytes.Length; }
		}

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

		public Dictionary<string, string> responseHeaders
		{
			get { return m_Call.Done ? new Dictionary<string, string>(m_Call.Headers) : new Dictionary<string, string>(); }
		}

		public void Dispose()
		{
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}

		public static string UnEscapeURL(string s)
		{
			return WebUtility.UrlDecode(s);
		}
	}

	// Fields only: sent form-urlencoded; with binary data: multipart/form-data.
	public class WWWForm
	{
		sealed class Field
		{
			public string Name;
			public byte[] Data;
			public string FileName;
			public string MimeType;
		}

		readonly List<Field> m_Fields = new List<Field>();
		readonly string m_Boundary = "----" + Guid.NewGuid().ToString("N");
		bool m_Multipart;

		public void AddField(string fieldName, string value)
		{
			AddField(fieldName, value, Encoding.UTF8);
		}

		public void AddField(string fieldName, string value, Encoding e)
		{
			m_Fields.Add(new Field { Name = fieldName, Data = e.GetBytes(value ?? ""), MimeType = "text/plain; charset=\"" + e.WebName + "\"" });
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public void AddBinaryData(string fieldName, byte[] contents)
		{
			AddBinaryData(fieldName, contents, null, null);
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			AddBinaryData(fieldName, contents, fileName, null);
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			m_Multipart = true;
			m_Fields.Add(new Field { Name = fieldName, Data = contents, FileName = fileName ?? fieldName + ".dat", MimeType = mimeType ?? "application/octet-stream" });
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = m_Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				MemoryStream body = new MemoryStream();
				if (!m_Multipart)
				{
					List<string> pairs = new List<string>();
					foreach (Field f in m_Fields)
						pairs.Add(WWW.EscapeURL(f.Name) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(f.Data)));
					byte[] encoded = Encoding.UTF8.GetBytes(string.Join("&", pairs));
					body.Write(encoded, 0, encoded.Length);
					return body.ToArray();
				}
				foreach (Field f in m_Fields)
				{
					string head = "--" + m_Boundary + "\r\nContent-Type: " + f.MimeType + "\r\nContent-disposition: form-data; name=\"" + f.Name + "\""
						+ (f.FileName != null ? "; filename=\"" + f.FileName + "\"" : "") + "\r\n\r\n";
					byte[] headBytes = Encoding.UTF8.GetBytes(head);
					body.Write(headBytes, 0, headBytes.Length);
					body.Write(f.Data, 0, f.Data.Length);
					body.Write(new byte[] { 13, 10 }, 0, 2);
				}
				byte[] end = Encoding.UTF8.GetBytes("--" + m_Boundary + "--\r\n");
				body.Write(end, 0, end.Length);
				return body.ToArray();
			}
		}
	}
}

namespace UnityEngine.Networking
{
	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}

	public class DownloadHandler
	{
		internal byte[] m_Data = new byte[0];

		public byte[] data
		{
			get { return m_Data; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(m_Data); }
		}
	}

	public class UnityWebRequest : IDisposable
	{
		readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
		byte[] m_Body;
		WebCall m_Call;

		public UnityWebRequest(string url, string method)
		{
			this.url = url;
			this.method = method;
			downloadHandler = new DownloadHandler();
		}

		public string url { get; set; }
		public string method { get; set; }
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; }

		public static UnityWebRequest Get(string uri)
		{
			return new UnityWebRequest(uri, "GET");
		}

		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			UnityWebRequest request = new UnityWebRequest(uri, "POST");
			request.m_Body = formData.data;
			foreach (KeyValuePair<string, string> h in formData.headers)
				request.SetRequestHeader(h.Key, h.Value);
			return request;
		}

		public void SetRequestHeader(string name, string value)
		{
			m_Headers[name] = value;
		}

		// Done when the answer is in, seen at the start of a frame.
		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			WebCall call = new WebCall(method, url, m_Body, new Dictionary<string, string>(m_Headers), timeout);
			m_Call = call;
			UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation { webRequest = this };
			EngineHost.AddPoller(() =>
			{
				if (!call.Done)
					return false;
				if (downloadHandler != null)
					downloadHandler.m_Data = call.Bytes;
				op.SetDone();
				return true;
			});
			return op;
		}

		public bool isDone
		{
			get { return m_Call != null && m_Call.Done; }
		}

		public bool isNetworkError
		{
			get { return isDone && m_Call.Status == 0 && m_Call.Error != null; }
		}

		public bool isHttpError
		{
			get { return isDone && m_Call.Status >= 400; }
		}

		public string error
		{
			get
			{
				if (!isDone)
					return null;
				return m_Call.Status >= 400 ? m_Call.StatusLine : m_Call.Error;
			}
		}

		public long responseCode
		{
			get { return isDone ? m_Call.Status : -1; }
		}

		public string GetResponseHeader(string name)
		{
			string value;
			return isDone && m_Call.Headers.TryGetValue(name.ToUpperInvariant(), out value) ? value : null;
		}

		public void Dispose()
		{
		}
	}
}
