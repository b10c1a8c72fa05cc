namespace WebiDEAL.Models
{
    /// <summary>
    /// One line of the extract's column mapping grid: a staging column and the query column mapped to it.
    /// </summary>
    public class MapTable
    {
        public string DestColmnName { get; set; }
        public string MapColmnName { get; set; }
    }
}
