namespace YGNBuses.entity
{
    /// <summary>
    /// A line in one script: DatabaseHelper aliases the chosen script's columns to no_en and route1_en.
    /// </summary>
    public class bus_id_lang
    {
        public int unique_id { get; set; }
        public string no_en { get; set; }
        public string route1_en { get; set; }
        public string color { get; set; }
        public int active { get; set; }
    }
}
