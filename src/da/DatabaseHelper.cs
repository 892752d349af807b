/*
 * Reads bus and stop data from an SQLite file on external storage and returns it as lists of
 * entity objects for the list adapters in this namespace. Each method opens its own connection to
 * the same path and builds one SELECT text chosen by a language code. Where the query has a
 * placeholder, it binds a single string parameter. sqlite-net then fills the entity type by
 * matching result column names to property names. The language branches alias the Zawgyi, Myanmar
 * or English columns to the *_en names, so one entity type can carry any language, and there is no
 * shared connection or required call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using SQLite;
using System.IO;
using YGNBuses.entity;

namespace YGNBuses.da
{
	public class DatabaseHelper
	{
		private string dbName = "ygn_bus_final.db";
		/// <summary>
		/// The database file is expected directly in the external storage root. Both fields are
		/// combined with Path.Combine on every call, so changing either one moves every query to
		/// another file.
		/// </summary>
		private string dbPath = Android.OS.Environment.ExternalStorageDirectory.ToString();

		public List<bus_no> getBusesData()
		{
			// The connection is disposed when the using block ends. sqlite-net's ExecuteQuery has
			// already built a complete List by then, so the returned list is still usable.
			using (var conn = new SQLiteConnection(Path.Combine(dbPath, dbName), false))
			{
				var cmd = new SQLiteCommand(conn);

				cmd.CommandText = "SELECT * FROM bus_no";
				// Every column of bus_no maps by name onto bus_no properties, with no language
				// choice and no filter, so inactive rows are returned too.
				var lstBusInfo = cmd.ExecuteQuery<entity.bus_no>();
				return lstBusInfo;
			}
		}

		//Using different languages
		public List<bus_id_lang> getBusesData(string _lang)
		{
			using (var conn = new SQLiteConnection(Path.Combine(dbPath, dbName), false))
			{
				var cmd = new SQLiteCommand(conn);

				//1->Zawgyi, 2->Unicode, 3-> English
				string sqlStatement = "";

				// The codes are "1", "2" and "3". Any other value, including null, goes to the
				// default branch, which reads no_zg and route1_zg.
				switch (_lang)
				{
					case "1":
						// Code "1" reads the number from no_zg but the route from route1_mm, which
						// is converted further down. ifnull turns a missing route into "", so
						// route1_en never reaches the adapters as null.
						sqlStatement = "SELECT unique_id, no_zg as 'no_en', ifnull(route1_mm,'') as 'route1_en', color, active FROM bus_no;";
						break;

					case "2":
						sqlStatement = "SELECT unique_id, no_mm as 'no_en', ifnull(route1_mm,'') as 'route1_en', color, active FROM bus_no;";
						break;

					case "3":
						sqlStatement = "SELECT unique_id, no_en as 'no_en', ifnull(route1_en,'') as 'route1_en', color, active FROM bus_no;";
						break;

					default:
						sqlStatement = "SELECT unique_id, no_zg as 'no_en', ifnull(route1_zg,'') as 'route1_en', color, active FROM bus_no;";
						break;
				}

				cmd.CommandText = sqlStatement;
				var lstBusInfo = cmd.ExecuteQuery<entity.bus_id_lang>();

				// Only for code "1", rows whose active equals 1 get their route text passed
				// through Rabbit.Uni2Zg, while other rows keep route1_mm as stored. ToList is
				// needed because ForEach is a List<T> method.
				if (_lang == "1")
				{
                    lstBusInfo.Where(wh => wh.active == 1).ToList().ForEach((fe) =>
                    {
                        fe.route1_en = Rabbit.Uni2Zg(fe.route1_en);
                    });
				}

				return lstBusInfo;
			}
		}

		/// <summary>
		/// Uses the same column choice as the one-argument overload, but keeps only buses that have
		/// at least one bus_info row whose stop name in the chosen language equals _stopName
		/// exactly. A null _stopName is bound as "", so it matches only stops with an empty name.
		/// </summary>
		public List<bus_id_lang> getBusesData(string _lang, string _stopName)
		{
			using (var conn = new SQLiteConnection(Path.Combine(dbPath, dbName), false))
			{
				var cmd = new SQLiteCommand(conn);

				//1->Zawgyi, 2->Unicode, 3-> English
				string sqlStatement = "";

				switch (_lang)
				{
					case "1":
						sqlStatement = "SELECT unique_id, no_zg as 'no_en', ifnull(route1_mm,'') as 'route1_en', color, active FROM bus_no WHERE bus_no.unique_id IN (  SELECT bus_info.bus_unique_id FROM bus_info WHERE bus_info.stop_name_zg = ?); ";
						break;

					case "2":
						sqlStatement = "SELECT unique_id, no_mm as 'no_en', ifnull(route1_mm,'') as 'route1_en', color, active FROM bus_no WHERE bus_no.unique_id IN (  SELECT bus_info.bus_unique_id FROM bus_info WHERE bus_info.stop_name_mm = ?); ";
						break;

					case "3":
						sqlStatement = "SELECT unique_id, no_en as 'no_en', ifnull(route1_en,'') as 'route1_en', color, active FROM bus_no WHERE bus_no.unique_id IN (  SELECT bus_info.bus_unique_id FROM bus_info WHERE bus_info.stop_name_en = ?); ";
						break;

					default:
						sqlStatement = "SELECT unique_id, no_zg as 'no_en', ifnull(route1_zg,'') as 'route1_en', color, active FROM bus_no WHERE bus_no.unique_id IN (  SELECT bus_info.bus_unique_id FROM bus_info WHERE bus_info.stop_name_zg = ?); ";
						break;
				}

				cmd.CommandText = sqlStatement;
				// The one ? placeholder takes the stop name as a bound parameter, so the name is
				// never part of the SQL text.
				cmd.Bind(_stopName ?? "");
				var lstBusInfo = cmd.ExecuteQuery<entity.bus_id_lang>();

				if (_lang == "1")
				{
                    lstBusInfo.Where(wh => wh.active == 1).ToList().ForEach((fe) =>
                    {
                        fe.route1_en = Rabbit.Uni2Zg(fe.route1_en);
                    });
				}

				return lstBusInfo;
			}
		}

		/// <summary>
		/// Returns every stop of one bus, joined to bus_no for its colour. Codes "1" and "2" alias
		/// the zg or mm columns to the *_en names. Any other value, including "3" and null, reads
		/// the English columns directly, which differs from getBusesData, whose default is Zawgyi.
		/// </summary>
		public List<bus_id_info> getBusRouteInformationForBusID(string _busID, string sortBy, string lang)
		{
			using (var conn = new SQLiteConnection(Path.Combine(dbPath, dbName), false))
			{
				var cmd = new SQLiteCommand(conn);
				// sortBy is pasted into the SQL after the sequence column, so it must be an
				// ordering keyword or empty. For example, "DESC" gives " order by
				// bus_info.sequence DESC;", while "" or null gives ascending order.
				var orderBy = " order by bus_info.sequence " + sortBy + ";";
				if (lang == "1")
				{
                    cmd.CommandText = "SELECT bus_info.unique_id, bus_id, stop_id, sequence, stop_name_zg as 'stop_name_en', road_zg as 'road_en',  township_zg as 'township_en', bus_no.color FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE bus_info.bus_unique_id = ? " + orderBy;
				}else if (lang == "2")
				{
                    cmd.CommandText = "SELECT bus_info.unique_id, bus_id, stop_id, sequence, stop_name_mm as 'stop_name_en', road_mm as 'road_en',  township_mm as 'township_en', bus_no.color FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE bus_info.bus_unique_id = ? " + orderBy;
                }else
				{
					cmd.CommandText = "SELECT bus_info.unique_id, bus_id, stop_id, sequence, stop_name_en, road_en,  township_en, bus_no.color  FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE bus_info.bus_unique_id = ? " + orderBy;
				}
				// The bus id is compared with bus_info.bus_unique_id, not with bus_id.
				cmd.Bind(_busID ?? "");
				var lstBusInfo = cmd.ExecuteQuery<entity.bus_id_info>();
				return lstBusInfo;
			}
		}

		/// <summary>
		/// Does a substring search on stop names. SQL builds the pattern '%' || ? || '%', so a
		/// keyword "abc" matches any name that contains abc. A null or empty keyword gives "%%",
		/// which matches every non-null name. SQLite LIKE ignores case only for ASCII letters by
		/// default. With no ORDER BY, the row order is unspecified. Unlike the other route queries,
		/// this one selects bus_unique_id rather than bus_id.
		/// </summary>
		public List<bus_id_info> getBusRouteInformationByKeyword(string lang, string keyword)
		{
			using (var conn = new SQLiteConnection(Path.Combine(dbPath, dbName), false))
			{
				var cmd = new SQLiteCommand(conn);
				if (lang == "1")
				{
				    cmd.CommandText = "SELECT bus_info.unique_id, bus_unique_id, stop_id, sequence, stop_name_zg as 'stop_name_en', road_zg as 'road_en',  township_zg as 'township_en', bus_no.color FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE ( bus_info.stop_name_zg LIKE '%' || ? || '%');";
				}else if (lang == "2")
				{
                    cmd.CommandText = "SELECT bus_info.unique_id, bus_unique_id, stop_id, sequence, stop_name_mm as 'stop_name_en', road_mm as 'road_en',  township_mm as 'township_en', bus_no.color FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE ( bus_info.stop_name_mm LIKE '%' || ? || '%');";
                }else
				{
					cmd.CommandText = "SELECT bus_info.unique_id, bus_unique_id, stop_id, sequence, stop_name_en, road_en,  township_en, bus_no.color  FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE ( bus_info.stop_name_en LIKE '%' || ? || '%');";
				}
				cmd.Bind(keyword ?? "");
				var lstBusInfo = cmd.ExecuteQuery<entity.bus_id_info>();
				return lstBusInfo;
			}
		}

		/// <summary>
		/// Works in two steps. The inner select finds the bus_id of every row whose stop name
		/// equals the keyword exactly, and the outer select returns every stop of those buses. For
		/// example, a stop served by buses 12 and 36 returns both full routes, with bus 12 first.
		/// The query does not set the order inside one bus.
		/// </summary>
		public List<bus_id_info> getBusRouteInformationByExactStopName(string lang, string keyword)
		{
			using (var conn = new SQLiteConnection(Path.Combine(dbPath, dbName), false))
			{
				var cmd = new SQLiteCommand(conn);
				if (lang == "1")
				{
					cmd.CommandText = "SELECT bus_info.unique_id, bus_id, stop_id, sequence, stop_name_zg as 'stop_name_en', road_zg as 'road_en',  township_zg as 'township_en', bus_no.color FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE  bus_id IN (SELECT bus_id from bus_info where stop_name_zg = ?) ORDER BY bus_id ASC;";
				}else if (lang == "2")
				{
					cmd.CommandText = "SELECT bus_info.unique_id, bus_id, stop_id, sequence, stop_name_mm as 'stop_name_en', road_mm as 'road_en',  township_mm as 'township_en', bus_no.color FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE  bus_id IN (SELECT bus_id from bus_info where stop_name_mm = ?) ORDER BY bus_id ASC;";
				}
				else
				{
					cmd.CommandText = "SELECT bus_info.unique_id, bus_id, stop_id, sequence, stop_name_en, road_en,  township_en, bus_no.color  FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE  bus_id IN (SELECT bus_id from bus_info where stop_name_en = ?) ORDER BY bus_id ASC;";
				}
				cmd.Bind(keyword ?? "");
				var lstBusInfo = cmd.ExecuteQuery<entity.bus_id_info>();
				return lstBusInfo;
			}
		}

		/// <summary>
		/// Returns the stops of one bus whose sequence lies in an inclusive range. For example,
		/// _from 3 and _to 7 returns sequences 3 through 7, and _from greater than _to returns an
		/// empty list. The two ints are written into the SQL as decimal text.
		/// </summary>
		public List<bus_id_info> getBusRouteInformationBySequenceFromTo(string lang, int _from, int _to, string bus_id, string orderClause)
		{
			using (var conn = new SQLiteConnection(Path.Combine(dbPath, dbName), false))
			{
				var cmd = new SQLiteCommand(conn);

				if (lang == "1")
				{
					// orderClause follows the _to number with no separator, so it must begin with
					// a space, as in " ORDER BY bus_info.sequence DESC". An empty or null clause
					// leaves the order unspecified.
					cmd.CommandText = "SELECT bus_info.unique_id, bus_id, stop_id, sequence, stop_name_zg as 'stop_name_en', road_zg as 'road_en',  township_zg as 'township_en', bus_no.color FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE bus_id = ? AND  bus_info.sequence >= " + _from + " AND bus_info.sequence <= " + _to + orderClause + ";";
				}else if (lang == "2")
				{
					cmd.CommandText = "SELECT bus_info.unique_id, bus_id, stop_id, sequence, stop_name_mm as 'stop_name_en', road_mm as 'road_en',  township_mm as 'township_en', bus_no.color FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE bus_id = ? AND  bus_info.sequence >= " + _from + " AND bus_info.sequence <= " + _to + orderClause + ";";
				}
				else
				{
					cmd.CommandText = "SELECT bus_info.unique_id, bus_id, stop_id, sequence, stop_name_en, road_en,  township_en, bus_no.color  FROM bus_info INNER JOIN bus_no ON bus_info.bus_unique_id = bus_no.unique_id WHERE bus_id = ? AND  bus_info.sequence >= " + _from + " AND bus_info.sequence <= " + _to + orderClause + ";";
				}
				cmd.Bind(bus_id ?? "");
				var lstBusInfo = cmd.ExecuteQuery<entity.bus_id_info>();
				return lstBusInfo;
			}
		}

        /// <summary>
        /// Returns whole bus_no rows for buses that stop at an exact stop name, filled into
        /// bus_id_lang by column name. Unlike the getBusesData overloads, nothing is aliased, so
        /// no_en and route1_en are the table's own columns whatever the language code.
        /// </summary>
        public List<bus_id_lang> getBusesIDbyStopName(string _lang, string _stopName)
		{
			using (var conn = new SQLiteConnection(Path.Combine(dbPath, dbName), false))
			{
				var cmd = new SQLiteCommand(conn);

				//1->Zawgyi, 2->Unicode, 3-> English
				string sqlStatement = "";

				switch (_lang)
				{
					case "1":
						sqlStatement = "SELECT bus_no.* FROM bus_no WHERE bus_no.unique_id IN (  SELECT bus_info.bus_unique_id FROM bus_info WHERE bus_info.stop_name_zg = ?); ";
						break;

					case "2":
						sqlStatement = "SELECT bus_no.* FROM bus_no WHERE bus_no.unique_id IN (  SELECT bus_info.bus_unique_id FROM bus_info WHERE bus_info.stop_name_mm = ?); ";
						break;

					case "3":
						sqlStatement = "SELECT bus_no.* FROM bus_no WHERE bus_no.unique_id IN (  SELECT bus_info.bus_unique_id FROM bus_info WHERE bus_info.stop_name_en = ?); ";
						break;

					default:
						sqlStatement = "SELECT bus_no.* FROM bus_no WHERE bus_no.unique_id IN (  SELECT bus_info.bus_unique_id FROM bus_info WHERE bus_info.stop_name_zg = ?); ";
						break;
				}

				cmd.CommandText = sqlStatement;
				cmd.Bind(_stopName ?? "");
				var lstBusInfo = cmd.ExecuteQuery<bus_id_lang>();

				// For code "1", active rows have route1_en passed through Rabbit.Uni2Zg. Here that
				// is the table's English-named column, not an alias of route1_mm.
				if (_lang == "1")
				{
					lstBusInfo.Where(wh => wh.active == 1).ToList().ForEach((fe) => {
						fe.route1_en = Rabbit.Uni2Zg(fe.route1_en);
					});
				}

				return lstBusInfo;
			}
		}
	}
}
