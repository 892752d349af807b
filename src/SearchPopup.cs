/*
 * Shows a dialog with two autocomplete fields whose suggestions are the stop names DatabaseHelper
 * returns for the language named by the "lang" extra. When the search button is pressed, it packs
 * both field texts and the same language into a bundle and starts BusRouteInfo with them. Whatever
 * text is in the fields, picked or typed, decides the trip.
 */
using Android.App;
using System;
using System.Linq;
using Android.Content;
using Android.Widget;
using Android.OS;
using YGNBuses.da;

namespace YGNBuses
{
    /// <summary>
    /// Dialog letting the rider pick two stops before opening BusRouteInfo with the trip between them.
    /// </summary>
    [Activity(Label = "", Theme = "@android:style/Theme.Holo.Light.Dialog.NoActionBar")]
    public class SearchPopup : Activity
    {
        DatabaseHelper dbHelp = new DatabaseHelper();

        string lang = "";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A missing extra falls back to "1"; the click handler repeats the same fallback, so
            // both steps use the same language.
            lang = Intent.GetStringExtra("lang") ?? "1";

            SetContentView(Resource.Layout.layout_buscar_search);

            var fromAutoTxt = (AutoCompleteTextView)FindViewById(Resource.Id.fromAutoCompleteTxt);
            var toAutoTxt = (AutoCompleteTextView)FindViewById(Resource.Id.toAutoCompleteTxt);

            // An empty keyword matches every stop, so both fields suggest every stop name of the
            // chosen language.
            string[] stopNames = dbHelp.getBusRouteInformationByKeyword(lang, "").Select(st => st.stop_name_en).Distinct().ToArray();

            // The two fields get separate adapters over one array, and each suggestion is drawn in
            // the middle_brown_text_view_en view of the text_middle_brown row layout.
            fromAutoTxt.Adapter = new ArrayAdapter(this, Resource.Layout.text_middle_brown, Resource.Id.middle_brown_text_view_en, stopNames);
            toAutoTxt.Adapter = new ArrayAdapter(this, Resource.Layout.text_middle_brown, Resource.Id.middle_brown_text_view_en, stopNames);

            var searchBtn = (Button)FindViewById(Resource.Id.searchButton);
            searchBtn.Click += SearchBtn_Click;
        }

        void SearchBtn_Click(object sender, EventArgs e)
        {
            try
            {
                Intent info = new Intent(this, typeof(BusRouteInfo));

                lang = Intent.GetStringExtra("lang") ?? "1";

                var fromAutoTxt = (AutoCompleteTextView)FindViewById(Resource.Id.fromAutoCompleteTxt);
                var toAutoTxt = (AutoCompleteTextView)FindViewById(Resource.Id.toAutoCompleteTxt);

                Bundle packSearchInfo = new Bundle();
                // The texts go as they are, empty included; an empty field still opens
                // BusRouteInfo, which then lists no stops.
                packSearchInfo.PutString("fromString", fromAutoTxt.Text);
                packSearchInfo.PutString("toString", toAutoTxt.Text);
                packSearchInfo.PutString("lang", lang);

                info.PutExtras(packSearchInfo);
                StartActivity(info);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
