// Stand-in for Android.OS.Bundle: a key-value map.
using System.Collections.Generic;

namespace Android.OS
{
	public partial class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public void PutInt (string key, int value) => values [key] = value;
		public int GetInt (string key) => values.TryGetValue (key, out var v) && v is int i ? i : 0;
		public object Get (string key) => values.TryGetValue (key, out var v) ? v : null;
		public void Put (string key, object value) => values [key] = value;
		public bool ContainsKey (string key) => values.ContainsKey (key);
		public ICollection<string> KeySet () => values.Keys;
	}
}
