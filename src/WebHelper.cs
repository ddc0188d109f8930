/// <summary>
/// Downloads or posts text through WebRequest, returning success as a bool and the response body in
/// an out parameter. Every exception is swallowed, so false only means no body was read. TryPost is
/// TryPostText with the body discarded.
/// </summary>
internal static class WebHelper {
	internal static bool TryDownload(string url, out string result) {
		result = null;
		try {
			System.Net.WebRequest request = System.Net.WebRequest.Create(url);
			using (System.Net.WebResponse response = request.GetResponse()) {
				using (System.IO.StreamReader streamReader = new System.IO.StreamReader(response.GetResponseStream())) {
					result = streamReader.ReadToEnd();
				}
			}
		}
		catch {
		}
		// An empty body still counts as success; only a failure before the read leaves result
		// null.
		return !(result == null);
	}
	
	internal static bool TryPost(string url, string data, string userAgent) {
		string response;
		return TryPostText(url, data, userAgent, out response);
	}
	
	internal static bool TryPostText(string url, string data, string userAgent, out string result) {
		result = null;
		if (data == null) {
			return false;
		}
		try {
			System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
			request.UserAgent = userAgent;
			request.Method = StringResources.GetString(-853272461);
			request.ContentType = StringResources.GetString(-853272476);
			// ContentLength is the UTF-8 byte count, not the string length: "é" is one char but
			// two bytes.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
			request.ContentLength = (long)bytes.Length;
			using (System.IO.Stream stream = request.GetRequestStream()) {
				stream.Write(bytes, 0, bytes.Length);
			}
			using (System.Net.WebResponse response = request.GetResponse()) {
				using (System.IO.StreamReader streamReader = new System.IO.StreamReader(response.GetResponseStream())) {
					result = streamReader.ReadToEnd();
				}
			}
		}
		catch {
		}
		return !(result == null);
	}
}
