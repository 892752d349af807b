/*
 * Shows a dialog-styled list of the two route labels of one bus, in the script chosen by "lang",
 * and opens BusRouteInfo for the label tapped. OnCreate reads the bus and language extras and
 * fills the list. The click handler reads the same extras again and forwards them with the chosen
 * label as "Route", which BusRouteInfo compares with the first label to choose the stop order.
 */
using Android.App;
using System;
using Android.Content;
using Android.Widget;
using Android.OS;
using YGNBuses.da;
using YGNBuses.entity;

namespace YGNBuses
{
    [Activity(Label = "", Theme = "@android:style/Theme.Holo.Light.Dialog.NoActionBar")]
    public class BusRoutePopup : Activity
    {

        string busIdString = "";
        string lang = "";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // These defaults match BusRouteInfo's own, so a missing extra means the same thing on
            // both screens.
            busIdString = Intent.GetStringExtra("bus_no") ?? "0";
            lang = Intent.GetStringExtra("lang") ?? "1";

            SetContentView(Resource.Layout.layout_buscar_number);

            var popupLsView = (ListView)FindViewById(Resource.Id.popuplstView);

            // The route labels in each script: English for lang "3", Unicode Myanmar for lang "2"
            // and Zawgyi for lang "1".
            string[] engRouteTexts = new string[] { "Route1", "Route2" };
            string[] mmRouteTexts = new string[] { "လမ်းကြောင်း၁", "လမ်းကြောင်း၂" };
            string[] zgRouteTexts = new string[] { "လမ္းေၾကာင္း၁", "လမ္းေၾကာင္း၂" };

            // A lang outside "1" to "3" leaves the list without an adapter, so there is nothing to
            // tap.
            if (lang == "1")
            {
                popupLsView.Adapter = new ArrayAdapter(this, Resource.Layout.text_middle_brown, Resource.Id.middle_brown_text_view_en, zgRouteTexts);
            }
            if (lang == "2")
            {
                popupLsView.Adapter = new ArrayAdapter(this, Resource.Layout.text_middle_brown, Resource.Id.middle_brown_text_view_en, mmRouteTexts);
            }
            if (lang == "3")
            {
                popupLsView.Adapter = new ArrayAdapter(this, Resource.Layout.text_middle_brown, Resource.Id.middle_brown_text_view_en, engRouteTexts);
            }
            popupLsView.ItemClick += LstView_ItemClick;
        }

        void LstView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                Intent info = new Intent(this, typeof(BusRouteInfo));

                busIdString = Intent.GetStringExtra("bus_no") ?? "0";
                lang = Intent.GetStringExtra("lang") ?? "1";

                var popupLsView = (ListView)FindViewById(Resource.Id.popuplstView);

                // The label text itself is sent, not its position, so it must stay equal to the
                // arrays above for BusRouteInfo to recognise the first route.
                string route = popupLsView.GetItemAtPosition(e.Position).ToString();
                Bundle packBusRouteInfo = new Bundle();
                packBusRouteInfo.PutString("bus_no", busIdString);
                packBusRouteInfo.PutString("Route", route);
                packBusRouteInfo.PutString("lang", lang);

                info.PutExtras(packBusRouteInfo);
                StartActivity(info);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
