namespace YGNBuses.entity
{
    /// <summary>
    /// A stop of a line in one script: DatabaseHelper aliases the chosen script's columns to the _en names.
    /// </summary>
    public class bus_id_info
    {
        public int bus_id { get; set; }
        public int stop_id { get; set; }
        public int sequence { get; set; }
        public string stop_name_en { get; set; }
        public string road_en { get; set; }
        public string township_en { get; set; }
        public string color { get; set; }
    }
}
