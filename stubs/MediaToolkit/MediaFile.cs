// Stand-in for the MediaToolkit package's MediaFile and Metadata.
using System;

namespace MediaToolkit.Model
{
    public class MediaFile
    {
        public string Filename { get; set; }
        public Metadata Metadata { get; set; }
    }

    public class Metadata
    {
        public TimeSpan Duration { get; set; }
    }
}
