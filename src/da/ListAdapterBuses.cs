/*
 * Shows bus_no rows in the same row layout that the language adapter uses, with the bus number on
 * a coloured background above the route. Unlike that adapter, it always reads no_zg and route1_mm
 * with no language choice. Recycled rows are refilled on each call, and the position serves as the
 * item id.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using YGNBuses.entity;
using Android.Graphics;

namespace YGNBuses.da
{
    public class ListAdapterBuses : BaseAdapter<bus_no>
    {
        bus_no[] items;
        Activity context;
        /// <summary>
        /// Keeps the given array as it is. Count and the indexer read it directly, so a null array
        /// makes Count throw.
        /// </summary>
        public ListAdapterBuses(Activity context, bus_no[] items) : base()
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            return position;
        }

        public override bus_no this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Length; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            View view = convertView;
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(YGNBuses.Resource.Layout.List_View_Row, null);
           
            var txtListRow1View = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtListRow1);
            var txtListRow2View = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtListRow2);


            // A null color throws here. Unmatched colour names clear the background of a recycled
            // row.
            switch (items[position].color.ToLower())
            {
                case "violet" :
                    txtListRow1View.SetBackgroundColor(Color.DarkViolet);
                    break;
                case "green":
                    txtListRow1View.SetBackgroundColor(Color.ForestGreen);
                    break;
                case "blue":
                    txtListRow1View.SetBackgroundColor(Color.Blue);
                    break;
                case "red":
                    txtListRow1View.SetBackgroundColor(Color.Red);
                    break;
                case "brown":
                    txtListRow1View.SetBackgroundColor(Color.Brown);
                    break;
                default:
                    txtListRow1View.SetBackgroundColor(Color.Transparent);
                    break;
            }
            // The Zawgyi number is shown whatever language is set. route1_mm has surrounding
            // whitespace trimmed, so it must not be null, because Trim would throw.
            txtListRow1View.Text = items[position].no_zg;
            txtListRow1View.SetTextColor(Color.White);
            txtListRow1View.SetTextSize(Android.Util.ComplexUnitType.Pt, 15);
            txtListRow2View.Text = items[position].route1_mm.Trim(); 
            return view;
        }
        
    }
}
