using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;

public class Util
{
	public static void Log (string message)
	{
		Debug.Log (message);
	}

	public static void LogError (string message)
	{
		Debug.LogError (message);
	}

	/// <summary>
	/// Reads the Graph's answer to /me/apprequests. Each entry of its "data" array gives one
	/// request: its "id", and its own "data" string ("" when it has none).
	/// </summary>
	public static List<RequestData> DeserializeRequests (string rawResult)
	{
		List<RequestData> requests = new List<RequestData> ();
		using (JsonDocument doc = JsonDocument.Parse (rawResult)) {
			foreach (JsonElement entry in doc.RootElement.GetProperty ("data").EnumerateArray ()) {
				JsonElement askingFor;
				RequestData request = new RequestData ();
				request.RequestID = entry.GetProperty ("id").GetString ();
				if (entry.TryGetProperty ("data", out askingFor) && askingFor.ValueKind == JsonValueKind.String) {
					request.AskingFor = askingFor.GetString ();
				} else {
					request.AskingFor = "";
				}
				requests.Add (request);
			}
		}
		return requests;
	}
}

public class RequestData
{
	public string RequestID;
	public string AskingFor;
}

/// <summary>
/// The element type of FBMainMenu's friend lists.
/// </summary>
public class FriendsDetails
{
}
