/*
 * Prints the startup videos folder path, then one line per startup video giving its name, file
 * name and duration in milliseconds. Thumbnail dimensions are added only for videos whose duration
 * is positive.
 */
using System;
using LaunchBoxPlugins.Data.Video.Managers;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine(StartupVideoLocator.StartupVideosFolderPath);

            foreach (var video in StartupVideoLocator.GetStartupVideos())
            {
                Console.Write($"'{video.Name}' '{video.FileName}' {video.Duration} ms");

                // Zero-duration entries get no thumbnail, such as the blank-named entry the tests
                // expect first in the list.
                if (video.Duration > 0)
                {
                    using (var thumbnail = VideoManager.GetThumbnail(video.Path))
                    {
                        Console.Write($" thumbnail {thumbnail.Width}x{thumbnail.Height}");
                    }
                }

                Console.WriteLine();
            }
        }
    }
}
