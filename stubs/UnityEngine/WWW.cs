// Stand-in for the engine's WWW: a real HTTP GET through .NET's HttpClient, which honours http_proxy.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		readonly Task<string> request;

		public WWW (string url)
		{
			request = Get (url);
		}

		static async Task<string> Get (string url)
		{
			try {
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) })
				using (HttpResponseMessage response = await client.GetAsync (url))
					return response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				return e.Message;
			}
		}

		/// <summary>Null on success, else the status or the failure's message; waits for the request.</summary>
		public string error { get { return request.Result; } }

		internal bool Finish ()
		{
			request.Wait ();
			return true;
		}
	}
}
