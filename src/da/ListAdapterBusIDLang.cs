/*
 * Shows an array of bus_id_lang rows in an Android list, with the bus number on a coloured
 * background above its route text. GetView fills either a recycled row or a newly inflated one, so
 * every field it touches is set again for each position. The position also serves as the item id.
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
    public class ListAdapterBusIDLang : BaseAdapter<bus_id_lang>
    {
        bus_id_lang[] items;
        Activity context;
        /// <summary>
        /// Keeps the given array as it is. Count and the indexer read it directly, so a null array
        /// makes Count throw.
        /// </summary>
        public ListAdapterBusIDLang(Activity context, bus_id_lang[] items) : base()
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            return position;
        }

        public override bus_id_lang this[int position]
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

            // color must not be null, because ToLower would throw. Unknown colours clear the
            // background, so a reused row drops the previous row's colour.
            switch (items[position].color.ToLower())
            {
                case "violet":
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
            

            // no_en and route1_en hold whichever language columns the query aliased to those
            // names. The number is drawn in white at 15 points.
            txtListRow1View.Text = items[position].no_en;
            txtListRow1View.SetTextColor(Color.White);
            txtListRow1View.SetTextSize(Android.Util.ComplexUnitType.Pt, 15);
            txtListRow2View.Text = items[position].route1_en;
            return view;
        }

    }
}
