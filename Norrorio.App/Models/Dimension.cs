namespace Norrorio.App.Models
{
    /// <summary>
    /// A dimension on which a slogan or brand is rated.
    /// </summary>
    public class Dimension
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
