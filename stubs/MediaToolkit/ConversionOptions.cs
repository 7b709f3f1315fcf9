// Stand-in for the MediaToolkit package's ConversionOptions.
using System;

namespace MediaToolkit.Options
{
    public class ConversionOptions
    {
        public TimeSpan? Seek { get; set; }
    }
}
