// Stand-in for the Facebook SDK for Unity: sign-in is a plain stand-in, the Graph a small working in-memory replacement.
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate ();

	public delegate void HideUnityDelegate (bool isUnityShown);

	public delegate void FacebookDelegate<T> (T result) where T : IResult;

	public enum HttpMethod
	{
		GET,
		POST
	}

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface IGraphResult : IResult
	{
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IShareResult : IResult
	{
	}

	public class Result : IGraphResult, ILoginResult, IShareResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
		public bool Cancelled { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken;

		public string UserId;
		public string TokenString;
		public List<string> Permissions = new List<string> ();
	}

	public static class Utilities
	{
		public static string ToCommaSeparateList (IEnumerable<string> list)
		{
			return list == null ? string.Empty : string.Join (",", list);
		}
	}

	public static class FB
	{
		public const string TestUserId = "100000000000001";

		/// <summary>Set by the host: the player closes the next share dialog without sharing.</summary>
		public static bool cancelNextShare;

		static HideUnityDelegate hideUnity;
		static int nextId;
		static Dictionary<string, List<Dictionary<string, string>>> graph = new Dictionary<string, List<Dictionary<string, string>>> ();
		static JsonSerializerOptions jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static bool IsLoggedIn {
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			hideUnity = onHideUnity;
			if (onInitComplete != null)
				onInitComplete ();
		}

		public static void LogInWithReadPermissions (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			LogIn (permissions, callback);
		}

		public static void LogInWithPublishPermissions (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			LogIn (permissions, callback);
		}

		/// <summary>
		/// Sign-in happens at once as a fixed test user, with no dialog. It grants every permission
		/// asked for and never fails or cancels, unlike the SDK's login, which the player can
		/// decline.
		/// </summary>
		static void LogIn (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			if (AccessToken.CurrentAccessToken == null) {
				AccessToken.CurrentAccessToken = new AccessToken { UserId = TestUserId, TokenString = "test-token-" + TestUserId };
			}
			AccessToken token = AccessToken.CurrentAccessToken;
			foreach (string p in permissions) {
				if (!token.Permissions.Contains (p))
					token.Permissions.Add (p);
			}
			string raw = ToJson (new Dictionary<string, string> {
				{ "user_id", token.UserId },
				{ "access_token", token.TokenString },
				{ "granted_permissions", Utilities.ToCommaSeparateList (token.Permissions) }
			});
			Answer (callback, new Result { RawResult = raw });
		}

		public static void LogOut ()
		{
			AccessToken.CurrentAccessToken = null;
		}

		public static void API (string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			API (query, method, callback, new Dictionary<string, string> ());
		}

		public static void API (string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
		{
			Dictionary<string, string> form = new Dictionary<string, string> ();
			foreach (KeyValuePair<string, object> field in formData.fields) {
				// Binary data is kept as base64 text.
				byte[] bytes = field.Value as byte[];
				form [field.Key] = bytes != null ? Convert.ToBase64String (bytes) : Convert.ToString (field.Value);
			}
			API (query, method, callback, form);
		}

		/// <summary>
		/// Answers come from an in-memory store, not the Graph API. A POST appends its fields to
		/// the list named by the path and returns a new id; any other method lists what was posted
		/// there. Paths and fields are never checked.
		/// </summary>
		public static void API (string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, Dictionary<string, string> formData)
		{
			Result result = new Result ();
			if (!IsLoggedIn) {
				result.Error = "not logged in";
			} else if (method == HttpMethod.POST) {
				result.RawResult = ToJson (new Dictionary<string, string> { { "id", Post (query, formData) } });
			} else {
				result.RawResult = ToJson (new Dictionary<string, object> { { "data", GraphList (query) } });
			}
			if (callback != null)
				callback (result);
		}

		/// <summary>
		/// No share dialog opens. Unless the host set cancelNextShare, the share is stored in the
		/// me/feed list and always succeeds.
		/// </summary>
		public static void ShareLink (Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
		{
			if (cancelNextShare) {
				cancelNextShare = false;
				Answer (callback, new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" });
				return;
			}
			string id = Post ("/me/feed", new Dictionary<string, string> {
				{ "link", contentURL == null ? "" : contentURL.ToString () },
				{ "name", contentTitle },
				{ "description", contentDescription },
				{ "picture", photoURL == null ? "" : photoURL.ToString () }
			});
			Answer (callback, new Result { RawResult = ToJson (new Dictionary<string, string> { { "id", id } }) });
		}

		/// <summary>
		/// The objects stored in the list named by a Graph path; the query string and a leading "/"
		/// are ignored.
		/// </summary>
		public static List<Dictionary<string, string>> GraphList (string path)
		{
			List<Dictionary<string, string>> list;
			if (graph.TryGetValue (ListName (path), out list))
				return new List<Dictionary<string, string>> (list);
			return new List<Dictionary<string, string>> ();
		}

		/// <summary>
		/// Signs out, forgets the hide callback and empties the Graph.
		/// </summary>
		public static void Reset ()
		{
			AccessToken.CurrentAccessToken = null;
			hideUnity = null;
			nextId = 0;
			graph.Clear ();
		}

		static string Post (string path, Dictionary<string, string> fields)
		{
			string name = ListName (path);
			if (!graph.ContainsKey (name))
				graph [name] = new List<Dictionary<string, string>> ();
			nextId++;
			string id = nextId.ToString ();
			Dictionary<string, string> obj = new Dictionary<string, string> { { "id", id } };
			if (fields != null) {
				foreach (KeyValuePair<string, string> field in fields)
					obj [field.Key] = field.Value;
			}
			graph [name].Add (obj);
			return id;
		}

		static string ListName (string path)
		{
			int q = path.IndexOf ('?');
			if (q >= 0)
				path = path.Substring (0, q);
			return path.TrimStart ('/');
		}

		static string ToJson (object value)
		{
			return JsonSerializer.Serialize (value, jsonOptions);
		}

		// The SDK's own UI covers the game while it answers.
		static void Answer<T> (FacebookDelegate<T> callback, T result) where T : IResult
		{
			if (hideUnity != null)
				hideUnity (false);
			if (callback != null)
				callback (result);
			if (hideUnity != null)
				hideUnity (true);
		}
	}
}
