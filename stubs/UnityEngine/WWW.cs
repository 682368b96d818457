// Stand-in for Unity's WWW: a real HTTP request through System.Net.Http that a coroutine can wait on.
// Unity is the host program and is not rebuilt; this only lets the scripts run outside it.
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient s_client = new HttpClient();
		readonly Task m_task;
		byte[] m_bytes = new byte[0];
		string m_error;

		public WWW(string url)
		{
			m_task = Send(new HttpRequestMessage(HttpMethod.Get, url));
		}

		/// <summary>Posts the data with the headers given; with no data it is a GET with those headers.</summary>
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			request.Content = new ByteArrayContent(postData ?? new byte[0]);
			if (headers != null)
			{
				foreach (DictionaryEntry header in headers)
				{
					if (!request.Headers.TryAddWithoutValidation(header.Key.ToString(), header.Value.ToString()))
					{
						request.Content.Headers.TryAddWithoutValidation(header.Key.ToString(), header.Value.ToString());
					}
				}
			}
			m_task = Send(request);
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				HttpResponseMessage response = await s_client.SendAsync(request).ConfigureAwait(false);
				m_bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
				{
					m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (HttpRequestException e)
			{
				m_error = e.Message;
			}
		}

		public bool isDone
		{
			get { return m_task.IsCompleted; }
		}

		/// <summary>Null on success.</summary>
		public string error
		{
			get { return m_error; }
		}

		public byte[] bytes
		{
			get { return m_bytes; }
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(m_bytes); }
		}
	}
}
