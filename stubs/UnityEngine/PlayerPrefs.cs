// Stand-in for the engine's PlayerPrefs: whole numbers kept as key=value lines in the file named by
// PLAYERPREFS_FILE (default playerprefs.txt in the current folder); a missing file is a first launch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string path;
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		/// <summary>
		/// Read again whenever the file's name changes.
		/// </summary>
		static Dictionary<string, int> Values ()
		{
			string file = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE");
			file = string.IsNullOrEmpty (file) ? "playerprefs.txt" : file;
			if (file != path) {
				path = file;
				values.Clear ();
				foreach (string line in File.Exists (file) ? File.ReadAllLines (file) : new string[0]) {
					int equals = line.LastIndexOf ('=');
					if (equals > 0)
						values [line.Substring (0, equals)] = int.Parse (line.Substring (equals + 1));
				}
			}
			return values;
		}

		/// <summary>0 for a missing key.</summary>
		public static int GetInt (string key)
		{
			int value;
			Values ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Values () [key] = value;
			File.WriteAllLines (path, values.Select (p => p.Key + "=" + p.Value));
		}
	}
}
