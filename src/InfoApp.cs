/*
 * Shows the about screen: it loads the info layout, installs that layout's toolbar as the action
 * bar and sets a fixed English title.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using YGNBuses.entity;
using YGNBuses.da;

namespace YGNBuses
{
    [Activity(Label = "InfoApp")]
    public class InfoApp : Activity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);


            SetContentView(Resource.Layout.layout_about_info);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.infoToolbar);
            SetActionBar(toolbar);

            ActionBar.Title = "YGN Bus: Info";
        }
    }
}
