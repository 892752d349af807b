// Stand-in for the Android platform: activities, and the host that starts them and acts as the rider.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
	}

	public class ActionBar
	{
		string title;
		internal Toolbar Toolbar;

		public string Title
		{
			get { return title; }
			set
			{
				title = value;
				if (Toolbar != null)
				{
					Toolbar.Title = value;
				}
			}
		}
	}

	public class Activity : Context
	{
		internal Host Host;
		internal View ContentView;
		internal readonly Menu Menu = new Menu();

		public Activity()
		{
			ActionBar = new ActionBar { Title = GetType().GetCustomAttribute<ActivityAttribute>()?.Label };
		}

		public Intent Intent { get; internal set; }
		public ActionBar ActionBar { get; }
		public AssetManager Assets { get; } = new AssetManager();

		public LayoutInflater LayoutInflater
		{
			get { return new LayoutInflater(this); }
		}

		public MenuInflater MenuInflater
		{
			get { return new MenuInflater(this); }
		}

		protected internal virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual bool OnCreateOptionsMenu(IMenu menu)
		{
			return true;
		}

		public virtual bool OnOptionsItemSelected(IMenuItem item)
		{
			return false;
		}

		public void SetContentView(int layoutResID)
		{
			ContentView = LayoutInflater.Inflate(layoutResID, null);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return ContentView.FindViewById<T>(id);
		}

		public View FindViewById(int id)
		{
			return ContentView.FindViewById(id);
		}

		public void SetActionBar(Toolbar toolbar)
		{
			ActionBar.Toolbar = toolbar;
			toolbar.Title = ActionBar.Title;
		}

		public void StartActivity(Intent intent)
		{
			// Here the new activity is created, and its OnCreate and OnCreateOptionsMenu run
			// before StartActivity returns; Android starts it later, after the calling code has
			// finished.
			Host.Start(intent);
		}
	}

	/// <summary>
	/// The phone's part: starts the activity marked MainLauncher, keeps the stack of activities, lets
	/// a caller act on the top one through the events the app subscribes to, and describes the screen
	/// with the toast shown since it was last described.
	/// A wrong row, title or id throws ArgumentException.
	/// </summary>
	public class Host
	{
		readonly List<Activity> stack = new List<Activity>();

		public static Host Launch(Assembly app)
		{
			Toast.Last = null;
			var host = new Host();
			host.Start(new Intent(null, app.GetTypes().Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
			return host;
		}

		public Activity Top
		{
			get { return stack[stack.Count - 1]; }
		}

		internal void Start(Intent intent)
		{
			var activity = (Activity)Activator.CreateInstance(intent.Type);
			activity.Host = this;
			activity.Intent = intent;
			activity.OnCreate(null);
			activity.OnCreateOptionsMenu(activity.Menu);
			stack.Add(activity);
		}

		public void Tap(int row)
		{
			var list = views(Top.ContentView).OfType<ListView>().FirstOrDefault() ?? throw new ArgumentException("no list on this screen");
			list.PerformItemClick(row);
		}

		public void Menu(string title)
		{
			Top.OnOptionsItemSelected(Top.Menu.Items.FirstOrDefault(item => item.TitleFormatted == title) ?? throw new ArgumentException("no menu item " + title));
		}

		public void Type(string id, string text)
		{
			((view(id) as EditText) ?? throw new ArgumentException(id + " is no field")).Text = text;
		}

		public void Click(string id)
		{
			((view(id) as Button) ?? throw new ArgumentException(id + " is no button")).PerformClick();
		}

		public void Back()
		{
			if (stack.Count == 1)
			{
				throw new ArgumentException("nothing to go back to");
			}
			// Back only drops the top activity, with no lifecycle callbacks, and throws on the
			// last one; Android would run the activity's pause and destroy steps and would close
			// the app at the root.
			stack.RemoveAt(stack.Count - 1);
		}

		public string Screen()
		{
			var screen = new StringBuilder();
			screen.AppendLine("== " + Top.GetType().Name + ": " + Top.ActionBar.Title);
			screen.AppendLine("menu: " + string.Join(" | ", Top.Menu.Items.Select(item => item.TitleFormatted)));
			foreach (var view in views(Top.ContentView).Where(view => view.Id != 0))
			{
				string name = ResourceTable.Name(Top.GetType().Assembly, "Id", view.Id);
				if (view is ListView list)
				{
					screen.AppendLine(name + ":");
					for (int row = 0; list.Adapter != null && row < list.Adapter.Count; row++)
					{
						var cells = views(list.Adapter.GetView(row, null, list)).OfType<TextView>();
						screen.AppendLine("  " + row + ": " + string.Join(" | ", cells.Select(cell => cell.Text + colour(cell))));
					}
				}
				else if (view is Toolbar toolbar)
				{
					screen.AppendLine(name + ": " + toolbar.Title + colour(toolbar));
				}
				else if (view is TextView textView)
				{
					screen.AppendLine(name + ": " + textView.Text + colour(textView));
				}
				if (view is AutoCompleteTextView field && field.Adapter != null && field.Text != "")
				{
					for (int item = 0; item < field.Adapter.Count; item++)
					{
						string suggestion = field.Adapter.GetItem(item).ToString();
						if (suggestion.StartsWith(field.Text, StringComparison.Ordinal))
						{
							screen.AppendLine("  ~ " + suggestion);
						}
					}
				}
			}
			if (Toast.Last != null)
			{
				// A toast shows on one screen only, then fades.
				screen.AppendLine("toast: " + Toast.Last);
				Toast.Last = null;
			}
			return screen.ToString();
		}

		View view(string id)
		{
			var found = views(Top.ContentView).FirstOrDefault(view => view.Id != 0 && ResourceTable.Name(Top.GetType().Assembly, "Id", view.Id) == id);
			return found ?? throw new ArgumentException("no view " + id);
		}

		static IEnumerable<View> views(View root)
		{
			yield return root;
			foreach (var child in (root as ViewGroup)?.Children ?? new List<View>())
			{
				foreach (var view in views(child))
				{
					yield return view;
				}
			}
		}

		static string colour(View view)
		{
			return view.Background == null ? "" : " [" + view.Background + "]";
		}
	}
}
