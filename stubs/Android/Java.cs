// Stand-in for the Android platform: the Java types that src/ names.
namespace Java.Lang
{
	public class Object
	{
	}
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		readonly string path;

		public File(string path)
		{
			this.path = path;
		}

		public override string ToString()
		{
			return path;
		}
	}
}

namespace Android.Runtime
{
	/// <summary>A Java object that holds a managed one.</summary>
	public class JavaObject : Java.Lang.Object
	{
		public JavaObject(object instance)
		{
			Instance = instance;
		}

		public object Instance { get; }

		public override string ToString()
		{
			return Instance?.ToString();
		}
	}
}

namespace Android.Util
{
	public enum ComplexUnitType
	{
		Px, Dip, Sp, Pt, In, Mm
	}
}

namespace Android.Graphics
{
	public struct Color
	{
		public static readonly Color White = new Color("White");
		public static readonly Color Red = new Color("Red");
		public static readonly Color Blue = new Color("Blue");
		public static readonly Color Brown = new Color("Brown");
		public static readonly Color ForestGreen = new Color("ForestGreen");
		public static readonly Color DarkViolet = new Color("DarkViolet");
		public static readonly Color Transparent = new Color("Transparent");

		readonly string name;

		Color(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// ToString gives the colour's name here, whereas Xamarin's Color holds ARGB components.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}
}
