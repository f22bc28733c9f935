/*
 * One image stored as a string, with an optional capture date, optional coordinates and its
 * PictureSource; TaskInsert sends lists of these.
 */
using System;
using Xamarin.Forms;

namespace Norrorio.App.Models
{
    public class Picture
    {
        public string ImageData { get; set; }

        public DateTime? Date { get; set; }

        public decimal? Latitude { get; set; }

        public decimal? Longitude { get; set; }

        public PictureSource Source { get; set; }
    }
}
