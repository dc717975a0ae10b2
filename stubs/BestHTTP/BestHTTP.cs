// Stand-in for BestHTTP, the asset-store HTTP client, over HttpClient. The request is an IEnumerator that runs,
// a frame at a time, until the response is in; Response is null on failure. UseAlternateSSL leaves the server's
// certificate unchecked, as BestHTTP's alternate TLS does by default.
using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace BestHTTP
{
	public class HTTPResponse
	{
		public byte[] Data;

		public string DataAsText { get { return Encoding.UTF8.GetString(Data); } }
	}

	public class HTTPRequest : IEnumerator
	{
		public Uri Uri;
		public bool UseAlternateSSL;
		public HTTPResponse Response;
		Task<byte[]> task;

		public HTTPRequest(Uri uri)
		{
			Uri = uri;
		}

		public void Send()
		{
			HttpClientHandler handler = new HttpClientHandler();
			if (UseAlternateSSL)
				handler.ServerCertificateCustomValidationCallback = (message, certificate, chain, errors) => true;
			HttpClient client = new HttpClient(handler);
			client.Timeout = TimeSpan.FromSeconds(30);
			task = client.GetByteArrayAsync(Uri);
		}

		/// <summary>A frame waits for the response at most a frame's time (0.1 s).</summary>
		public bool MoveNext()
		{
			if (task == null)
				return false;
			if (!task.IsCompleted)
			{
				try
				{
					task.Wait(100);
				}
				catch (AggregateException)
				{
				}
			}
			if (!task.IsCompleted)
				return true;
			if (task.Status == TaskStatus.RanToCompletion)
				Response = new HTTPResponse { Data = task.Result };
			else
				Console.WriteLine("HTTPRequest failed: " + Uri.GetLeftPart(UriPartial.Path) + ": " + task.Exception?.GetBaseException().Message);
			return false;
		}

		public object Current { get { return null; } }

		public void Reset()
		{
		}
	}
}
