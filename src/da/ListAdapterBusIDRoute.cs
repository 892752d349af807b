/*
 * Shows an array of bus_id_info stops in a list, with each row giving the stop name, stop id, road
 * and township, and applies no bus colour. Rows are inflated with the parent for layout parameters
 * but are not attached to it. A recycled row has every text field overwritten.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using YGNBuses.entity;

namespace YGNBuses.da
{
    class ListAdapterBusIDRoute : BaseAdapter<bus_id_info>
    {

        bus_id_info[] items;
        Activity context; 
        public ListAdapterBusIDRoute(Activity context, bus_id_info[] items) : base()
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
                view = context.LayoutInflater.Inflate(YGNBuses.Resource.Layout.list_view_bus_id_row, parent,false);

            var txtStopIDRow2 = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtStopIDRow2);
            var txtDetailRow2 = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtDetailRow2);
            var txtRoadRow2 = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtRoadRow2);
            var txtTownshipRow2 = view.FindViewById<TextView>(YGNBuses.Resource.Id.txtTownshipRow2);

            // ToString is called on each field, so a null stop name, road or township throws here.
            // The stop name is drawn at 8 points, and road and township at 6.
            txtStopIDRow2.Text = items[position].stop_name_en.ToString();
            txtStopIDRow2.SetTextSize(Android.Util.ComplexUnitType.Pt, 8);
            txtDetailRow2.Text = items[position].stop_id.ToString();
            txtRoadRow2.Text = items[position].road_en.ToString();
            // The road gets a trailing ", " so that it reads as "road, " before the township text.
            // For example, a road value X is shown as "X, ".
            txtRoadRow2.Text = txtRoadRow2.Text + ", ";
            txtRoadRow2.SetTextSize(Android.Util.ComplexUnitType.Pt, 6);
            txtTownshipRow2.Text = items[position].township_en.ToString();
            txtTownshipRow2.SetTextSize(Android.Util.ComplexUnitType.Pt, 6);

            return view;
        }
    }
}
