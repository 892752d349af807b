/*
 * Starts the app: it copies the bundled database file from the assets to external storage, lists
 * every bus from DatabaseHelper in the current language, and opens BusRoutePopup with the tapped
 * bus's unique_id and language. The options menu switches between languages "1", "2" and "3" by
 * reloading the list, opens SearchPopup with the language, or opens InfoApp for any other item.
 */
using Android.App;
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Widget;
using Android.OS;
using YGNBuses.entity;
using YGNBuses.da;
using Android.Views;
using System.Linq;

namespace YGNBuses
{
	[Activity(Label = "Bus@YGN", MainLauncher = true, Icon = "@drawable/bus_icon")]
	public class MainActivity : Activity
	{
		/// <summary>
		/// "1" until the menu changes it; the value is passed on in every intent started here.
		/// </summary>
		string lang = "1";
		List<bus_id_lang> busList = new List<bus_id_lang>();

		DatabaseHelper dbHelp = new DatabaseHelper();

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Set our view from the "main" layout resource
			SetContentView(Resource.Layout.layout_buscar_main);

			Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.mainToolbar);
			SetActionBar(toolbar);

			ActionBar.Title = "Bus@YGN";

			string dbName = "ygn_bus_final.db";
			string dbPath = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.ToString(), dbName);


			// Any existing copy is deleted first, so the check below always passes and the asset
			// is copied afresh on each OnCreate.
			if (File.Exists(dbPath))
			{
				File.Delete(dbPath);
			}

			if (!File.Exists(dbPath))
			{
				using (BinaryReader br = new BinaryReader(this.Assets.Open(dbName)))
				{
					using (BinaryWriter bw = new BinaryWriter(new FileStream(dbPath, FileMode.Create)))
					{
						// Copies in 4800-byte chunks until Read returns 0; the last chunk writes
						// only the bytes actually read.
						byte[] buffer = new byte[4800];
						int length = 0;
						while ((length = br.Read(buffer, 0, buffer.Length)) > 0) { bw.Write(buffer, 0, length); }
					}
				}
			} 

			busList = dbHelp.getBusesData(lang) ;

			var lstView = (ListView)FindViewById(Resource.Id.busIDlstView);
			lstView.Enabled = true;
			lstView.Adapter = new da.ListAdapterBusIDLang(this, busList.ToArray());
			lstView.FastScrollEnabled = true;

			lstView.ItemClick += LstView_ItemClick;
		}

		void LstView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
				Intent info = new Intent(this, typeof(BusRoutePopup));
				var lstView = (ListView)FindViewById(Resource.Id.busIDlstView);

				// ObjectTypeHelper.Cast turns the adapter's item back into bus_id_lang; its
				// unique_id is the value BusRouteInfo later parses with Int32.Parse.
				bus_id_lang selectedBus = ObjectTypeHelper.Cast<bus_id_lang>(lstView.GetItemAtPosition(e.Position));

				Bundle packBusNumber = new Bundle();
				packBusNumber.PutString("bus_no", selectedBus.unique_id.ToString());
				packBusNumber.PutString("lang", lang);

				info.PutExtras(packBusNumber);
				StartActivity(info);

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.main_menu, menu);
			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Items are matched by their displayed title, so a title in main_menu that matches no
			// case goes to the default branch and opens InfoApp.
			string selectedItemString = item.TitleFormatted.ToString();

			var lstView = (ListView)FindViewById(Resource.Id.busIDlstView);

			switch (selectedItemString)
			{

				case "မြန်မာ":
					// Each language case reloads busList and replaces the adapter, so the list is
					// shown in the new language at once.
					lang = "2";

					busList = dbHelp.getBusesData(lang);

					lstView.Adapter = new da.ListAdapterBusIDLang(this, busList.ToArray());
					lstView.FastScrollEnabled = true;
					break;

				case "ေဇာ္ဂ်ီ":

					lang = "1";

					busList = dbHelp.getBusesData(lang);

					lstView.Adapter = new da.ListAdapterBusIDLang(this, busList.ToArray());
					lstView.FastScrollEnabled = true;
					break;

				case "EN":
					lang = "3";

					busList = dbHelp.getBusesData(lang);

					lstView.Adapter = new da.ListAdapterBusIDLang(this, busList.ToArray());
					lstView.FastScrollEnabled = true;
					break;

				case "Search":

					Intent searchInfo = new Intent(this, typeof(SearchPopup));

					Bundle packLang = new Bundle();
					packLang.PutString("lang", lang);

					searchInfo.PutExtras(packLang);
					StartActivity(searchInfo);
					break;
				default:
					Intent infoAppInfo = new Intent(this, typeof(InfoApp));
					StartActivity(infoAppInfo);
					break;
			}
			return base.OnOptionsItemSelected(item);
		}

	}



}
