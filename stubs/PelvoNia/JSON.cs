// Stand-in for the PelvoNia.JSON library: JSON objects and arrays handed to System.Text.Json.Nodes, with only the
// members the game calls. A missing key gives null, 0 or false.
using System.Collections;
using System.Text.Json.Nodes;

namespace PelvoNia.JSON
{
	public class JSONObject : IEnumerable
	{
		private JsonObject node;

		public JSONObject () : this (new JsonObject ())
		{
		}

		private JSONObject (JsonObject node)
		{
			this.node = node;
		}

		public static JSONObject Parse (string text)
		{
			return new JSONObject (JsonNode.Parse (text).AsObject ());
		}

		public void Add (string key, string value)
		{
			node.Add (key, value);
		}

		public IEnumerator GetEnumerator ()
		{
			return node.GetEnumerator ();
		}

		public bool ContainsKey (string key)
		{
			return node.ContainsKey (key);
		}

		public double GetNumber (string key)
		{
			return node [key] != null ? node [key].GetValue<double> () : 0;
		}

		public bool GetBoolean (string key)
		{
			return node [key] != null && node [key].GetValue<bool> ();
		}

		public string GetString (string key)
		{
			return node [key] != null ? node [key].GetValue<string> () : null;
		}

		public JSONObject GetObject (string key)
		{
			return node [key] is JsonObject ? new JSONObject (node [key].AsObject ()) : null;
		}

		public JSONArray GetArray (string key)
		{
			return node [key] is JsonArray ? new JSONArray (node [key].AsArray ()) : null;
		}

		public override string ToString ()
		{
			return node.ToJsonString ();
		}
	}

	public class JSONArray
	{
		private JsonArray node;

		internal JSONArray (JsonArray node)
		{
			this.node = node;
		}

		public override string ToString ()
		{
			return node.ToJsonString ();
		}
	}
}
