namespace YGNBuses.entity
{
    /// <summary>
    /// A row of bus_no as ListAdapterBuses shows it.
    /// </summary>
    public class bus_no
    {
        public string no_zg { get; set; }
        public string route1_mm { get; set; }
        public string color { get; set; }
    }
}
