// Stand-in for the MediaToolkit package's Engine: hands on to FFMpegCore (ffprobe and ffmpeg from PATH).
using System;
using FFMpegCore;
using FFMpegCore.Exceptions;
using MediaToolkit.Model;
using MediaToolkit.Options;

namespace MediaToolkit
{
    public class Engine : IDisposable
    {
        public void GetMetadata(MediaFile inputFile)
        {
            try
            {
                inputFile.Metadata = new Metadata { Duration = FFProbe.Analyse(inputFile.Filename).Duration };
            }
            catch (FFMpegException)
            {
                // No media in the file: Metadata stays null.
            }
        }

        public void GetThumbnail(MediaFile inputFile, MediaFile outputFile, ConversionOptions options)
        {
            FFMpeg.Snapshot(inputFile.Filename, outputFile.Filename, null, options.Seek);
        }

        public void Dispose()
        {
        }
    }
}
