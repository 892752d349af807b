/*
 * Runs the app end to end through Host as a rider would. Each test launches the main activity,
 * picks menu items, taps rows, types into fields and clicks, then checks either the text
 * Host.Screen renders or the Top activity. The expected rows depend on the contents of the shipped
 * database. rows keeps only the indented list rows of a screen, so assertions compare strings such
 * as "0: 21 [Red] | Sule - Hledan", where the bracket holds the background colour.
 */
using System.IO;
using System.Linq;
using Android.App;
using Android.Widget;
using Xunit;
using YGNBuses;
using YGNBuses.da;
using YGNBuses.entity;

// Every test starts the app, which rewrites the one database copy, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AppTests
{
	static Host launch()
	{
		return Host.Launch(typeof(MainActivity).Assembly);
	}

	static string[] rows(Host host)
	{
		// Screen prints each list row after two spaces and each autocomplete suggestion after "  ~
		// ", so this filter keeps list rows only; reading Screen also clears any pending toast.
		return host.Screen().Split('\n').Where(line => line.StartsWith("  ") && !line.StartsWith("  ~")).Select(line => line.Trim()).ToArray();
	}

	static Host search(string language, string from, string to)
	{
		// Each search starts from a fresh launch, so no screens from an earlier search stay on the
		// stack.
		var host = launch();
		host.Menu(language);
		host.Menu("Search");
		host.Type("fromAutoCompleteTxt", from);
		host.Type("toAutoCompleteTxt", to);
		host.Click("searchButton");
		return host;
	}

	[Fact]
	public void Launch_replaces_the_database_copy_and_lists_the_lines_in_zawgyi()
	{
		string dbPath = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.ToString(), "ygn_bus_final.db");
		// The file at the copy's path holds junk before launch, so the rows below can only come
		// out if launch overwrote it.
		File.WriteAllText(dbPath, "an older copy");

		Assert.Equal(new[]
		{
			"0: ၂၁ [Red] | ဆူးေလ - လွည္းတန္း",
			"1: ၃၆ [Blue] | လွည္းတန္း - အင္းစိန္ေဈး",
			"2: ၄၃ [ForestGreen] | ဆူးေလ - ဗိုလ္တေထာင္ဘုရား",
			"3: ၅၁ [DarkViolet] | ေျမနီကုန္း - အလုံ",
			"4: ၆၁ [Brown] | ဒလဆိပ္ကမ္း - တြံေတး",
			"5: ၈ [Blue] | သင်္ဃန်းကျွန်း - တောင်ဥက္ကလာပ",
		}, rows(launch()));
	}

	[Fact]
	public void Language_menu_items_relist_the_lines()
	{
		var host = launch();
		host.Menu("EN");
		Assert.Equal("0: 21 [Red] | Sule - Hledan", rows(host)[0]);
		host.Menu("မြန်မာ");
		Assert.Equal("0: ၂၁ [Red] | ဆူးလေ - လှည်းတန်း", rows(host)[0]);
		host.Menu("ေဇာ္ဂ်ီ");
		Assert.Equal("0: ၂၁ [Red] | ဆူးေလ - လွည္းတန္း", rows(host)[0]);
	}

	[Fact]
	public void Info_menu_item_opens_the_info_screen()
	{
		var host = launch();
		host.Menu("Info");
		Assert.IsType<InfoApp>(host.Top);
		Assert.Equal("YGN Bus: Info", host.Top.ActionBar.Title);
	}

	[Fact]
	public void Tapping_a_line_lists_its_stops_in_either_direction()
	{
		var host = launch();
		host.Tap(1);
		Assert.Equal(new[] { "0: လမ္းေၾကာင္း၁", "1: လမ္းေၾကာင္း၂" }, rows(host));
		host.Tap(0);
		// The blank menu line shows that BusRouteInfo adds no menu items; its toolbar carries the
		// line number and the line's colour.
		Assert.Contains("== BusRouteInfo: ၃၆\nmenu: \ntoolbar: ၃၆ [Blue]\n", host.Screen());
		Assert.Equal(new[]
		{
			"0: လွည္းတန္း | 105 | ျပည္လမ္း,  | ကမာရြတ္",
			"1: ရန္ကုန္တကၠသိုလ္ | 106 | အင္းစိန္လမ္း,  | ကမာရြတ္",
			"2: သမိုင္း | 107 | အင္းစိန္လမ္း,  | မရမ္းကုန္း",
			"3: အင္းစိန္ေဈး | 108 | အင္းစိန္လမ္း,  | အင္းစိန္",
		}, rows(host));
		host.Back();
		host.Tap(1);
		// The second direction lists the same four stops in reverse; field 1 of a row split on " |
		// " is the stop id.
		Assert.Equal(new[] { "108", "107", "106", "105" }, rows(host).Select(row => row.Split(" | ")[1]));
	}

	[Fact]
	public void Data_calls_without_a_screen_read_the_shipped_database()
	{
		var host = launch();
		var dbHelp = new DatabaseHelper();

		// Adapters take the top activity as context and are driven directly, with GetView given a
		// null parent and no list view on screen.
		var adapter = new ListAdapterBuses(host.Top, dbHelp.getBusesData().ToArray());
		var row = adapter.GetView(5, null, null);
		Assert.Equal(6, adapter.Count);
		Assert.Equal("၈", row.FindViewById<TextView>(Resource.Id.txtListRow1).Text);
		Assert.Equal("သင်္ဃန်းကျွန်း - တောင်ဥက္ကလာပ", row.FindViewById<TextView>(Resource.Id.txtListRow2).Text);

		Assert.Equal(new[] { "Sule - Hledan", "Hledan - Insein Market" }, dbHelp.getBusesData("3", "Hledan").Select(bus => bus.route1_en));
		Assert.Equal(new[] { "၂၁", "၅၁" }, dbHelp.getBusesData("2", "မြေနီကုန်း").Select(bus => bus.no_en));
		Assert.Equal(new[] { 1, 3 }, dbHelp.getBusesIDbyStopName("1", "ဆူးေလ").Select(bus => bus.unique_id));

		// A reused row for a line of an unknown colour drops the colour of the row it showed before.
		string reusedColour(BaseAdapter rows, int id)
		{
			// Row 0 is drawn fresh, then passed back as convertView for row 1.
			return rows.GetView(1, rows.GetView(0, null, null), null).FindViewById<TextView>(id).Background.ToString();
		}
		Assert.Equal("Transparent", reusedColour(new ListAdapterBuses(host.Top, new[] { new bus_no { no_zg = "1", route1_mm = "a", color = "Red" }, new bus_no { no_zg = "2", route1_mm = "b", color = "Orange" } }), Resource.Id.txtListRow1));
		Assert.Equal("Transparent", reusedColour(new ListAdapterBusIDLang(host.Top, new[] { new bus_id_lang { no_en = "1", route1_en = "a", color = "Red" }, new bus_id_lang { no_en = "2", route1_en = "b", color = "Orange" } }), Resource.Id.txtListRow1));
		Assert.Equal("Transparent", reusedColour(new ListAdapterBusRouteCustomized(host.Top, new[] { new bus_id_info { stop_name_en = "a", road_en = "b", township_en = "c", color = "Red" }, new bus_id_info { stop_name_en = "a", road_en = "b", township_en = "c", color = "Orange" } }), Resource.Id.txtStopNameRow3));
	}

	[Fact]
	public void Search_lists_a_direct_trip_in_travel_order()
	{
		var host = search("EN", "Bogyoke Market", "Myaynigone");
		Assert.Equal("Bogyoke Market > Myaynigone", host.Top.ActionBar.Title);
		Assert.Equal(new[]
		{
			"0: 21 [Red] | Bogyoke Market | 102 | Bogyoke Aung San Road,  | Pabedan",
			"1: 21 [Red] | Yangon General Hospital | 103 | Bogyoke Aung San Road,  | Lanmadaw",
			"2: 21 [Red] | Myaynigone | 104 | Pyay Road,  | Sanchaung",
		}, rows(host));

		host = search("EN", "Myaynigone", "Bogyoke Market");
		// A row such as "0: 21 [Red] | Myaynigone | 104 | ..." splits on " | " with the stop id at
		// index 2, so the reversed trip reads 104, 103, 102.
		Assert.Equal(new[] { "104", "103", "102" }, rows(host).Select(row => row.Split(" | ")[2]));
	}

	[Fact]
	public void Search_lists_a_trip_with_one_change_at_the_shared_stop()
	{
		var host = search("ေဇာ္ဂ်ီ", "ဆူးေလ", "အင္းစိန္ေဈး");
		Assert.Equal(new[]
		{
			"21 101", "21 102", "21 103", "21 104", "21 105", "36 105", "36 106", "36 107", "36 108",
		}, rows(host).Select(row => row.Split(" ")[1] + " " + row.Split(" | ")[2]));
	}

	[Fact]
	public void Search_with_no_route_shows_the_toast_in_the_chosen_language()
	{
		// Each search is a new launch and each Screen call shows a toast once, so every assertion
		// sees only the toast of its own search.
		Assert.Contains("toast: There is no matching route in between what you are looking for. Please try again.", search("EN", "Dala Market", "Sule").Screen());
		Assert.Contains("toast: သင်ရှာဖွေသော မှတ်တိုင်အတွင်း ထပ်တူညီသည့်လမ်းကြောင်းကို ရှာမတွေ့ပါ။ ထပ်မံရှာဖွေပါ.", search("မြန်မာ", "ဒလဈေး", "ဆူးလေ").Screen());
		Assert.Contains("toast: သင္ရွာေဖြေသာ မွတ္တိုင္အတြင္း ထပ္တူညီသည့္လမ္းေၾကာင္းကို ရွာမေတြ့ပါ။ ထပ္မံရွာေဖြပါ.", search("ေဇာ္ဂ်ီ", "ဒလေဈး", "ဆူးေလ").Screen());
	}

	[Fact]
	public void Search_with_an_empty_field_opens_an_empty_stop_list()
	{
		var host = search("EN", "Sule", "");
		Assert.IsType<BusRouteInfo>(host.Top);
		// With the to-field empty, nothing is listed, and the title stays "BusRouteInfo" instead
		// of a from > to pair such as "Bogyoke Market > Myaynigone".
		Assert.Equal("== BusRouteInfo: BusRouteInfo\nmenu: \ntoolbar: BusRouteInfo\nBusRouteLstView:\n", host.Screen());
	}
}
