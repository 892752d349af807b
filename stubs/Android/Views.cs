// Stand-in for the Android platform: views, and the inflaters that build them from the app's resource XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
	public enum TextAlignment
	{
		Inherit, Gravity, TextStart, TextEnd, Center, ViewStart, ViewEnd
	}

	public class View
	{
		public int Id { get; set; }
		public bool Enabled { get; set; } = true;
		public Color? Background { get; private set; }
		public TextAlignment TextAlignment { get; set; }

		public void SetBackgroundColor(Color color)
		{
			Background = color;
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)FindViewById(id);
		}

		public virtual View FindViewById(int id)
		{
			return Id == id ? this : null;
		}
	}

	public class ViewGroup : View
	{
		public readonly List<View> Children = new List<View>();

		public override View FindViewById(int id)
		{
			return base.FindViewById(id) ?? Children.Select(child => child.FindViewById(id)).FirstOrDefault(view => view != null);
		}
	}

	public interface IMenuItem
	{
		string TitleFormatted { get; }
	}

	public interface IMenu
	{
		IMenuItem Add(string title);
	}

	class Menu : IMenu
	{
		class MenuItem : IMenuItem
		{
			public string TitleFormatted { get; set; }
		}

		public readonly List<IMenuItem> Items = new List<IMenuItem>();

		public IMenuItem Add(string title)
		{
			var item = new MenuItem { TitleFormatted = title };
			Items.Add(item);
			return item;
		}
	}

	/// <summary>
	/// The app's resources: the constants of its Resource class, and the XML files named after them
	/// in the Resources folder beside the program.
	/// </summary>
	static class ResourceTable
	{
		internal static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

		static FieldInfo[] constants(Assembly app, string kind)
		{
			return app.GetTypes().First(type => type.Name == "Resource" && !type.IsNested).GetNestedType(kind).GetFields();
		}

		internal static string Name(Assembly app, string kind, int value)
		{
			return constants(app, kind).FirstOrDefault(field => (int)field.GetValue(null) == value)?.Name;
		}

		internal static int Value(Assembly app, string kind, string name)
		{
			return (int)constants(app, kind).First(field => field.Name == name).GetValue(null);
		}

		internal static XElement Load(Assembly app, string kind, int value)
		{
			return XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", kind.ToLower(), Name(app, kind, value) + ".xml"));
		}
	}

	public class LayoutInflater
	{
		readonly Assembly app;

		internal LayoutInflater(Context context)
		{
			app = context.GetType().Assembly;
		}

		public View Inflate(int resource, ViewGroup root)
		{
			return Inflate(resource, root, root != null);
		}

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var view = build(ResourceTable.Load(app, "Layout", resource));
			if (attachToRoot)
			{
				root.Children.Add(view);
			}
			return view;
		}

		// Each element becomes the widget class of its name; other containers become plain view groups.
		View build(XElement element)
		{
			// Only the element name, android:id and android:text are read here; sizes, colours,
			// gravity and other attributes are ignored, unlike Android's inflater, which applies
			// them.
			var type = typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName) ?? typeof(ViewGroup);
			var view = (View)Activator.CreateInstance(type);
			string id = (string)element.Attribute(ResourceTable.android + "id");
			if (id != null)
			{
				view.Id = ResourceTable.Value(app, "Id", id.Substring(id.IndexOf('/') + 1));
			}
			if (view is Widget.TextView textView)
			{
				textView.Text = (string)element.Attribute(ResourceTable.android + "text") ?? "";
			}
			foreach (var child in element.Elements())
			{
				((ViewGroup)view).Children.Add(build(child));
			}
			return view;
		}
	}

	public class MenuInflater
	{
		readonly Assembly app;

		internal MenuInflater(Context context)
		{
			app = context.GetType().Assembly;
		}

		public void Inflate(int menuRes, IMenu menu)
		{
			foreach (var item in ResourceTable.Load(app, "Menu", menuRes).Elements("item"))
			{
				// Only each item's title is read; ids, icons and showAsAction are dropped, so
				// items are told apart by title alone.
				menu.Add((string)item.Attribute(ResourceTable.android + "title"));
			}
		}
	}
}
