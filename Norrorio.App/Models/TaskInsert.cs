/*
 * Submission for one task definition, with optional coordinates and the pictures taken.
 */
using System.Collections.Generic;

namespace Norrorio.App.Models
{
    public class TaskInsert
    {
        public int TaskDefinitionID { get; set; }

        /// <summary>
        /// Optional
        /// </summary>
        public decimal? Latitude { get; set; }

        /// <summary>
        /// Optional
        /// </summary>
        public decimal? Longitude { get; set; }

        /// <summary>
        /// Not initialised here, so it is null until a caller assigns a list.
        /// </summary>
        public List<Picture> Pictures { get; set; }
    }
}
