#pragma warning disable 1591
// Kept by hand in the form Xamarin.Android generates: one constant for each resource the code names.

namespace YGNBuses
{
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int bus_icon = 2130837504;
		}

		public partial class Layout
		{
			public const int layout_buscar_main = 2130903040;
			public const int layout_about_info = 2130903041;
			public const int layout_buscar_number = 2130903042;
			public const int layout_buscar_search = 2130903043;
			public const int text_middle_brown = 2130903044;
			public const int list_bus_route = 2130903045;
			public const int List_View_Row = 2130903046;
			public const int list_view_bus_id_row = 2130903047;
			public const int list_view_customized_bus_id_row = 2130903048;
		}

		public partial class Id
		{
			public const int mainToolbar = 2131099648;
			public const int busIDlstView = 2131099649;
			public const int infoToolbar = 2131099650;
			public const int popuplstView = 2131099651;
			public const int middle_brown_text_view_en = 2131099652;
			public const int toolbar = 2131099653;
			public const int BusRouteLstView = 2131099654;
			public const int txtListRow1 = 2131099655;
			public const int txtListRow2 = 2131099656;
			public const int txtStopNameRow3 = 2131099657;
			public const int txtStopIDRow2 = 2131099658;
			public const int txtDetailRow2 = 2131099659;
			public const int txtIDDetailRow2 = 2131099660;
			public const int txtRoadRow2 = 2131099661;
			public const int txtTownshipRow2 = 2131099662;
			public const int fromAutoCompleteTxt = 2131099663;
			public const int toAutoCompleteTxt = 2131099664;
			public const int searchButton = 2131099665;
		}

		public partial class Menu
		{
			public const int main_menu = 2131165184;
		}
	}
}
