/*
 * Shows the stops of a bus in one of two modes, chosen in OnCreate from the intent extras. With no
 * origin or destination name, it lists the whole route of the bus given by "bus_no", ascending or
 * descending by the route label, and colours the toolbar from that bus's record. With both names,
 * it first tries a direct bus and then a trip with one change at a shared stop, listing the stops
 * of the legs found through ListAdapterBusRouteCustomized. Every list comes from DatabaseHelper
 * queries keyed by the "lang" code, and a failed search ends in a toast in that language.
 */
using Android.App;
using System.Collections.Generic;
using System;
using System.Linq;
using Android.Widget;
using Android.OS;
using YGNBuses.da;
using YGNBuses.entity;
using Android.Graphics;

namespace YGNBuses
{
    [Activity(Label = "BusRouteInfo")]
    public class BusRouteInfo : Activity
    {
        DatabaseHelper dbHelp = new DatabaseHelper();

        /// <summary>
        /// OnCreate overwrites these from the extras; the empty initial values are never read.
        /// </summary>
        string busNoString = "";
        string routeString = "";
        string lang = "";

        /// <summary>
        /// If either name is empty, OnCreate takes the whole-route branch instead of the search.
        /// </summary>
        string fromString = "";
        string toString = "";

        //error texts
        string mmErrorText = "သင်ရှာဖွေသော မှတ်တိုင်အတွင်း ထပ်တူညီသည့်လမ်းကြောင်းကို ရှာမတွေ့ပါ။ ထပ်မံရှာဖွေပါ.";
        string enErrorText = "There is no matching route in between what you are looking for. Please try again.";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Missing extras fall back to bus "0", the English first-route label and language "1";
            // Int32.Parse later needs bus_no to be numeric.
            busNoString = Intent.GetStringExtra("bus_no") ?? "0";
            routeString = Intent.GetStringExtra("Route") ?? "Route1";
            lang = Intent.GetStringExtra("lang") ?? "1";

            fromString = Intent.GetStringExtra("fromString") ?? "";
            toString = Intent.GetStringExtra("toString") ?? "";

            SetContentView(Resource.Layout.list_bus_route);
            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetActionBar(toolbar);

            List<bus_id_info> busList = new List<bus_id_info>();
            List<bus_id_lang> busLangList = new List<bus_id_lang>();
            // Loaded in both modes but read only in the whole-route branch, for the title and the
            // toolbar colour.
            busLangList = dbHelp.getBusesData(lang);

            var lstView = (ListView)FindViewById(Resource.Id.BusRouteLstView);

            // BusRoutePopup sends no fromString or toString, so opening from there always lands in
            // this branch and lists one bus's full route.
            if (fromString == "" || toString == "")
            {
                // Each language branch compares the label with the first route label that
                // BusRoutePopup offers in that script; a match gives "ASC" and any other label
                // gives "DESC", so lang "3" with "Route2" orders descending.
                if (lang == "1")
                {
                    busList = dbHelp.getBusRouteInformationForBusID(busNoString, (routeString == "လမ္းေၾကာင္း၁")
                        ? "ASC"
                        : "DESC", lang);
                }
                else if (lang == "2")
                {
                    busList = dbHelp.getBusRouteInformationForBusID(busNoString, (routeString == "လမ်းကြောင်း၁")
                        ? "ASC"
                        : "DESC", lang);
                }
                else
                {
                    busList = dbHelp.getBusRouteInformationForBusID(busNoString, (routeString == "Route1")
                        ? "ASC"
                        : "DESC", lang);
                }

                // Int32.Parse throws on a non-numeric bus_no; the default "0" matches only if some
                // bus has unique_id 0.
                var selectedBus = busLangList.Where(wh => wh.unique_id == Int32.Parse(busNoString));
                if (selectedBus.Any())
                {
                    // SingleOrDefault throws if more than one bus shares the unique_id; the title
                    // uses no_en whatever the language.
                    ActionBar.Title = selectedBus.SingleOrDefault().no_en;
                    string busColor = selectedBus.SingleOrDefault().color.ToLower();
                    // Lowercasing lets "Green" and "green" match alike; a colour not listed keeps
                    // the layout's toolbar colour.
                    switch (busColor)
                    {
                        case "violet":
                            toolbar.SetBackgroundColor(Color.DarkViolet);
                            break;
                        case "green":
                            toolbar.SetBackgroundColor(Color.ForestGreen);
                            break;
                        case "blue":
                            toolbar.SetBackgroundColor(Color.Blue);
                            break;
                        case "red":
                            toolbar.SetBackgroundColor(Color.Red);
                            break;
                        case "brown":
                            toolbar.SetBackgroundColor(Color.Brown);
                            break;
                        default:
                            break;
                    }
                }

                // Returning here keeps the search branch and the error toast from running in this
                // mode.
                lstView.Adapter = new da.ListAdapterBusIDRoute(this, busList.ToArray());
                lstView.FastScrollEnabled = true;
                return;
            }
            else
            {
                List<bus_id_info> fromStopExistListBuses = new List<bus_id_info>();
                List<bus_id_info> toStopExistListBuses = new List<bus_id_info>();
                ActionBar.Title = fromString + " > " + toString;

                // Both lists are later filtered by stop_name_en against the typed names, so the
                // code expects rows for other stops in them as well; the transfer search below
                // depends on those extra rows.
                fromStopExistListBuses = dbHelp.getBusRouteInformationByExactStopName(lang, fromString);
                toStopExistListBuses = dbHelp.getBusRouteInformationByExactStopName(lang, toString);

                // If either list is empty, no search runs and control drops to the error toast.
                if (fromStopExistListBuses.Any() && toStopExistListBuses.Any())
                {
                    // The match is on stop_name_en whatever lang is in use.
                    var fromList = fromStopExistListBuses.Where(wh => wh.stop_name_en == fromString);
                    var toList = toStopExistListBuses.Where(wh => wh.stop_name_en == toString);

                    // Only the first row of each filtered list is compared, so the trip counts as
                    // direct only when those two rows name the same bus.
                    int fromFirstBusID = fromList.FirstOrDefault().bus_id;
                    int toFirstBusID = toList.FirstOrDefault().bus_id;
                    if (fromFirstBusID == toFirstBusID)
                    {

                        int fromFirstSequence = fromList.Where(wh => wh.bus_id == fromFirstBusID).FirstOrDefault().sequence;

                        int toFirstSequence = toList.Where(wh => wh.bus_id == toFirstBusID).FirstOrDefault().sequence;

                        List<bus_id_info> directBusDes = new List<bus_id_info>();
                        // The smaller sequence is always passed as the lower bound and the order
                        // clause carries the direction: origin 3 and destination 9 on bus 14 gives
                        // (3, 9, "14", ascending), while origin 9 and destination 3 gives (3, 9,
                        // "14", descending), so the list still starts at the origin.
                        if (fromFirstSequence < toFirstSequence)
                        {

                            directBusDes = dbHelp.getBusRouteInformationBySequenceFromTo(lang, fromFirstSequence, toFirstSequence, fromFirstBusID.ToString(), " order by sequence asc ");

                        }
                        else
                        {
                            directBusDes = dbHelp.getBusRouteInformationBySequenceFromTo(lang, toFirstSequence, fromFirstSequence, toFirstBusID.ToString(), " order by sequence desc ");
                        }

                        lstView.Adapter = new da.ListAdapterBusRouteCustomized(this, directBusDes.ToArray());
                        lstView.FastScrollEnabled = true;
                        return;
                    }

                    // excludeBusIDList collects first-leg buses whose transfer stop led to no
                    // second leg, so each pass tries another bus; the other variables carry the
                    // chosen legs out of the loop, with 0 meaning not found.
                    List<int> excludeBusIDList = new List<int>();
                    int fromToStopExistsID = 0;
                    int fromToStopExistsBusID = 0;
                    int fromBusDesSeq = 0;
                    int fromFirstOriginDesSeq = 0;
                    int throughStopExistsID = 0;
                    int toStopExistsBusID = 0;

                    // Each failed pass excludes a bus id that was not excluded before, so the loop
                    // ends either when no origin bus is left with a shared stop or when a second
                    // leg is found.
                    while (true)
                    {
                        fromToStopExistsID = 0;
                        fromToStopExistsBusID = 0;

                        // The outer foreach keeps going after a match, so the last unexcluded bus
                        // in ascending id order that has a stop shared with the destination list
                        // wins, together with that bus's first such stop in list order.
                        foreach (int original_bus_id in fromList.OrderBy(fl => fl.bus_id).Select(fl => fl.bus_id))
                        {
                            if (!excludeBusIDList.Contains(original_bus_id))
                            {
                                var fromListForOrigin = fromStopExistListBuses.Where(wh => wh.bus_id == original_bus_id);

                                // These are the stop ids of every destination-list row, not just
                                // the named destination stop.
                                var toStopForOriginID = toStopExistListBuses.Select(tl => tl.stop_id);

                                foreach (bus_id_info infoL in fromListForOrigin)
                                {
                                    if (toStopForOriginID.Contains(infoL.stop_id))
                                    {
                                        fromToStopExistsID = infoL.stop_id;
                                        fromToStopExistsBusID = infoL.bus_id;
                                        break;
                                    }
                                }
                            }


                        }

                        // No remaining bus reaches a shared stop: the loop exits with bus 0, which
                        // skips the first leg below.
                        if (fromToStopExistsBusID == 0)
                        {
                            break;
                        }

                        // Sequence of the transfer stop on the first bus; the next query gives the
                        // sequence of the origin stop on that same bus.
                        fromBusDesSeq = fromStopExistListBuses.Where(wh =>
                        wh.bus_id == fromToStopExistsBusID &&
                        wh.stop_id == fromToStopExistsID)
                        .FirstOrDefault().sequence;

                        fromFirstOriginDesSeq = fromStopExistListBuses.Where(wh =>
                        wh.bus_id == fromToStopExistsBusID &&
                        wh.stop_name_en == fromString)
                        .Distinct().FirstOrDefault().sequence;

                        // These are buses in the destination list that call at the transfer stop;
                        // each one is checked for a row whose stop id is one of the
                        // destination-name stops in toList.
                        var toExistBusIDDes = toStopExistListBuses.Where(fl => fl.stop_id == fromToStopExistsID)
                        .Select(fl => fl.bus_id).Distinct();

                        throughStopExistsID = 0;
                        toStopExistsBusID = 0;

                        // As in the first search, the last matching bus wins, not the first.
                        foreach (int toExistBusID in toExistBusIDDes)
                        {
                            var toListforOrigin = toStopExistListBuses.Where(wh => wh.bus_id == toExistBusID);

                            var toStopID = toList.Select(tl => tl.stop_id);

                            foreach (bus_id_info infoL in toListforOrigin)
                            {
                                if (toStopID.Contains(infoL.stop_id))
                                {
                                    throughStopExistsID = infoL.stop_id;
                                    toStopExistsBusID = infoL.bus_id;
                                    break;
                                }
                            }

                        }

                        // When both values are set a second leg exists; otherwise the first-leg
                        // bus is excluded and the search repeats.
                        if (toStopExistsBusID != 0 && throughStopExistsID != 0)
                        {
                            break;
                        }
                        excludeBusIDList.Add(fromToStopExistsBusID);
                    }

                    // FirstOrDefault on an int sequence yields 0 when nothing matches, which is
                    // why the guards below treat 0 as missing.
                    int originDesSeq = toStopExistListBuses.Where(fl => fl.stop_id == fromToStopExistsID && fl.bus_id == toStopExistsBusID)
                        .Select(fl => fl.sequence).Distinct().FirstOrDefault();

                    int toFirstDesSeq = toList.Where(tl => tl.bus_id == toStopExistsBusID && tl.stop_name_en == toString)
                        .Select(tl => tl.sequence).Distinct().FirstOrDefault();

                    List<bus_id_info> pointChangeList = new List<bus_id_info>();

                    // The first leg runs from the origin to the transfer stop on
                    // fromToStopExistsBusID, with the same bound and order rule as the direct
                    // case; origin 12 and transfer 4 gives (4, 12, DESC).
                    if (fromFirstOriginDesSeq != 0 && fromBusDesSeq != 0 && fromToStopExistsBusID != 0)
                    {
                        if (fromFirstOriginDesSeq < fromBusDesSeq)
                        {
                            var firstOriginStopToStopList = dbHelp.getBusRouteInformationBySequenceFromTo(lang,
                        fromFirstOriginDesSeq, fromBusDesSeq, fromToStopExistsBusID.ToString(), " order by sequence ASC ");
                            pointChangeList.AddRange(firstOriginStopToStopList);
                        }
                        else
                        {
                            var firstOriginStopToStopList = dbHelp.getBusRouteInformationBySequenceFromTo(lang,
                        fromBusDesSeq, fromFirstOriginDesSeq, fromToStopExistsBusID.ToString(), " order by sequence DESC ");
                            pointChangeList.AddRange(firstOriginStopToStopList);
                        }
                    }

                    // The second leg runs from the transfer stop to the destination on
                    // toStopExistsBusID and is appended after the first, so the list reads origin,
                    // change point, destination.
                    if (toFirstDesSeq != 0 && originDesSeq != 0 && toStopExistsBusID != 0)
                    {
                        if (originDesSeq < toFirstDesSeq)
                        {
                            var firstOriginStopToStopList = dbHelp.getBusRouteInformationBySequenceFromTo(lang,
                        originDesSeq, toFirstDesSeq, toStopExistsBusID.ToString(), " order by sequence ASC ");

                            pointChangeList.AddRange(firstOriginStopToStopList);
                        }
                        else
                        {
                            var firstOriginStopToStopList = dbHelp.getBusRouteInformationBySequenceFromTo(lang, toFirstDesSeq, originDesSeq, toStopExistsBusID.ToString(), " order by sequence DESC ");
                            pointChangeList.AddRange(firstOriginStopToStopList);
                        }
                    }

                    // An empty result falls through to the toast, as do empty stop lists.
                    if (pointChangeList.Any())
                    {
                        lstView.Adapter = new da.ListAdapterBusRouteCustomized(this, pointChangeList.ToArray());
                        lstView.FastScrollEnabled = true;
                        return;
                    }

                }
                // Lang "1" passes mmErrorText through Rabbit.Uni2Zg, lang "2" shows it unchanged
                // and lang "3" shows the English text; any other code shows nothing.
                switch (lang)
                {
                    case "1":
                        Android.Widget.Toast.MakeText(this, Rabbit.Uni2Zg(mmErrorText), Android.Widget.ToastLength.Short).Show();
                        break;
                    case "2":
                        Android.Widget.Toast.MakeText(this, mmErrorText, Android.Widget.ToastLength.Short).Show();
                        break;
                    case "3":
                        Android.Widget.Toast.MakeText(this, enErrorText, Android.Widget.ToastLength.Short).Show();
                        break;

                    default:
                        break;
                }

            }
        }


    }
}
