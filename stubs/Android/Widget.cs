// Stand-in for the Android platform: widgets, adapters and toasts.
using System;
using System.Collections;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		public string Text { get; set; } = "";
		public float TextSize { get; private set; }
		public Color? TextColor { get; private set; }

		public void SetTextSize(ComplexUnitType unit, float size)
		{
			// The unit is ignored and the number is kept as given, whereas Android converts the
			// size to pixels by that unit.
			TextSize = size;
		}

		public void SetTextColor(Color color)
		{
			TextColor = color;
		}
	}

	public class EditText : TextView
	{
	}

	public class AutoCompleteTextView : EditText
	{
		public BaseAdapter Adapter { get; set; }
	}

	public class Button : TextView
	{
		public event EventHandler Click;

		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}
	}

	public class Toolbar : ViewGroup
	{
		public string Title { get; set; }
	}

	public class AdapterView : ViewGroup
	{
		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(int position)
			{
				Position = position;
			}

			public int Position { get; }
		}
	}

	public class ListView : AdapterView
	{
		public BaseAdapter Adapter { get; set; }
		public bool FastScrollEnabled { get; set; }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public Java.Lang.Object GetItemAtPosition(int position)
		{
			return Adapter.GetItem(position);
		}

		public void PerformItemClick(int position)
		{
			if (Adapter == null || position < 0 || position >= Adapter.Count)
			{
				throw new ArgumentException("no row " + position);
			}
			// Out-of-range rows throw here; Android's performItemClick passes the position to the
			// listener unchecked.
			ItemClick?.Invoke(this, new ItemClickEventArgs(position));
		}
	}

	public abstract class BaseAdapter : Java.Lang.Object
	{
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position)
		{
			return new JavaObject(this[position]);
		}
	}

	/// <summary>Shows each item's text in one TextView of a row layout.</summary>
	public class ArrayAdapter : BaseAdapter
	{
		readonly Context context;
		readonly int resource;
		readonly int textViewResourceId;
		readonly IList objects;

		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList objects)
		{
			this.context = context;
			this.resource = resource;
			this.textViewResourceId = textViewResourceId;
			this.objects = objects;
		}

		public override int Count
		{
			get { return objects.Count; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return new JavaObject(objects[position]);
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var view = convertView ?? new LayoutInflater(context).Inflate(resource, parent, false);
			view.FindViewById<TextView>(textViewResourceId).Text = objects[position].ToString();
			return view;
		}
	}

	public enum ToastLength
	{
		Short, Long
	}

	public class Toast
	{
		/// <summary>The text of the last toast shown.</summary>
		internal static string Last;

		readonly string text;

		Toast(string text)
		{
			this.text = text;
		}

		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			// Context and duration are ignored, and Show only records the text for Host.Screen;
			// nothing is drawn or timed.
			return new Toast(text);
		}

		public void Show()
		{
			Last = text;
		}
	}
}
