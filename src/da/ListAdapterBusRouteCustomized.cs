/*
 * Shows bus_id_info stops with the bus id in a large white label coloured by its bus, next to the
 * stop details. It fills stop name, stop id, road and township the same way as the plain route
 * adapter, but into a different row layout. Every text, size, alignment and background is set
 * again on each call, so a recycled row keeps nothing from its previous item. The position serves
 * as the item id.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using YGNBuses.entity;
using Android.Graphics;

namespace YGNBuses.da
{
    class ListAdapterBusRouteCustomized : BaseAdapter<bus_id_info>
    {
        bus_id_info[] items;
        Activity context;

        /// <summary>
        /// Keeps the given array as it is. Count and the indexer read it directly, so a null array
        /// makes Count throw.
        /// </summary>
        public ListAdapterBusRouteCustomized(Activity context, bus_id_info[] items) : base()
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            return position;
        }

        public override bus_id_info this[int position]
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
                view = context.LayoutInflater.Inflate(YGNBuses.Resource.Layout.list_view_customized_bus_id_row, parent, false);

            // The view with the id txtStopNameRow3 gets the bus id, while txtStopIDRow2 gets the
            // stop name.
            var txtBusIDRow3 = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtStopNameRow3);
            var txtStopIDRow2 = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtStopIDRow2);
            // The stop id goes to txtIDDetailRow2, which is not the txtDetailRow2 id that the
            // plain route adapter uses.
            var txtDetailRow2 = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtIDDetailRow2);
            var txtRoadRow2 = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtRoadRow2);
            var txtTownshipRow2 = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtTownshipRow2);

            // Each field is converted with ToString, so a null stop name, road, township or bus_id
            // throws. The stop name is drawn at 8 points, and road and township at 6.
            txtStopIDRow2.Text = items[position].stop_name_en.ToString();
            txtStopIDRow2.SetTextSize(Android.Util.ComplexUnitType.Pt, 8);
            txtDetailRow2.Text = items[position].stop_id.ToString();
            txtRoadRow2.Text = items[position].road_en.ToString();
            txtRoadRow2.Text = txtRoadRow2.Text + ", ";
            txtRoadRow2.SetTextSize(Android.Util.ComplexUnitType.Pt, 6);
            txtTownshipRow2.Text = items[position].township_en.ToString();
            txtTownshipRow2.SetTextSize(Android.Util.ComplexUnitType.Pt, 6);
            txtBusIDRow3.Text = items[position].bus_id.ToString();

            txtBusIDRow3.SetTextSize(Android.Util.ComplexUnitType.Pt, 15);
            txtBusIDRow3.SetTextColor(Color.White);
            // The bus id label is centred, drawn at 15 points and white, so it stays readable on
            // any of the five background colours.
            txtBusIDRow3.TextAlignment = TextAlignment.Center;
           
            // Only violet, green, blue, red and brown set a background, matched without regard to
            // case. Any other value clears a reused view's earlier colour, and a null colour
            // throws.
            switch (items[position].color.ToLower())
            {
                case "violet":
                    txtBusIDRow3.SetBackgroundColor(Color.DarkViolet);
                    break;
                case "green":
                    txtBusIDRow3.SetBackgroundColor(Color.ForestGreen);
                    break;
                case "blue":
                    txtBusIDRow3.SetBackgroundColor(Color.Blue);
                    break;
                case "red":
                    txtBusIDRow3.SetBackgroundColor(Color.Red);
                    break;
                case "brown":
                    txtBusIDRow3.SetBackgroundColor(Color.Brown);
                    break;
                default:
                    txtBusIDRow3.SetBackgroundColor(Color.Transparent);
                    break;
            }

            return view;
        }
    }
}
