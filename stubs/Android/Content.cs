// Stand-in for the Android platform: contexts, intents, bundles, assets and storage.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Content
{
	public class Context
	{
	}

	public class Intent
	{
		readonly Dictionary<string, string> extras = new Dictionary<string, string>();

		public Intent(Context context, Type type)
		{
			Type = type;
		}

		public Type Type { get; }

		public void PutExtras(OS.Bundle bundle)
		{
			foreach (var extra in bundle.Strings)
			{
				extras[extra.Key] = extra.Value;
			}
		}

		public string GetStringExtra(string name)
		{
			return extras.TryGetValue(name, out var value) ? value : null;
		}
	}
}

namespace Android.Content.Res
{
	public class AssetManager
	{
		/// <summary>Assets are the files in the Assets folder beside the program.</summary>
		public Stream Open(string fileName)
		{
			return File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
		}
	}
}

namespace Android.OS
{
	public class Bundle
	{
		internal readonly Dictionary<string, string> Strings = new Dictionary<string, string>();

		public void PutString(string key, string value)
		{
			Strings[key] = value;
		}
	}

	public static class Environment
	{
		/// <summary>The folder named by EXTERNAL_STORAGE, else one under the temp directory.</summary>
		public static Java.IO.File ExternalStorageDirectory
		{
			get
			{
				string path = System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Path.GetTempPath(), "ygnbuses-storage");
				}
				Directory.CreateDirectory(path);
				return new Java.IO.File(path);
			}
		}
	}
}
