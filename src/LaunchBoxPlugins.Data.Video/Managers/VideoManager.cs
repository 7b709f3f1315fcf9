/*
 * Finds video files and reads their duration and thumbnails through the MediaToolkit Engine.
 * GetVideos walks a folder tree, keeps files whose extension is in the given list, sorts them by
 * full path, and builds Video models, probing each file's duration. The thumbnail getters reuse a
 * PNG beside the video, named by replacing ".mp4". When that PNG is absent, they first create it
 * from the frame three seconds in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using LaunchBoxPlugins.Data.Video.Interfaces;
using LaunchBoxPlugins.Data.Video.Models;
using MediaToolkit;
using MediaToolkit.Model;
using MediaToolkit.Options;

namespace LaunchBoxPlugins.Data.Video.Managers
{
    public class VideoManager
    {
        public static IList<IVideo> GetVideos(string sourcePath, IList<string> validExtensions)
        {
            // Subfolders are searched too. A missing folder gives null rather than an empty list,
            // and callers must check for it.
            var fileNames = Directory.Exists(sourcePath) ? Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories).Where(i => validExtensions.Contains(Path.GetExtension(i))).ToList() : null;

            if (fileNames != null && fileNames.Count() > 0)
            {
                // Sorting uses the default string comparer on whole paths, so files from different
                // subfolders interleave by path text.
                fileNames.Sort();
                IList<IVideo> list = new List<IVideo>();

                foreach (string fileName in fileNames)
                {
                    var video = new Models.Video();
                    video.Name = Path.GetFileNameWithoutExtension(fileName);
                    video.FileName = Path.GetFileName(fileName);
                    video.Path = Path.GetFullPath(fileName);
                    // The engine probes each file here, so the cost of a listing grows with the
                    // number of files.
                    video.Duration = GetDuration(video.Path);
                    list.Add(video);
                }

                return list;
            }

            return null;
        }

        /// <summary>
        /// The duration is rounded to whole seconds before being scaled: 12.6 s becomes 13, then
        /// 13000. When metadata or a positive duration is missing, the result is 0.
        /// </summary>
        public static int GetDuration(string videoPath)
        {
            int totalMilliSeconds = 0;

            MediaFile inputFile = new MediaFile { Filename = videoPath };

            using (var engine = new Engine())
            {
                engine.GetMetadata(inputFile);
            }

            if (inputFile != null && inputFile.Metadata != null && inputFile.Metadata.Duration != null && inputFile.Metadata.Duration.TotalSeconds > 0)
            {
                totalMilliSeconds = (int)Math.Round(inputFile.Metadata.Duration.TotalSeconds);
                totalMilliSeconds *= 1000;
            }

            return totalMilliSeconds;
        }

        public static System.Windows.Media.Imaging.BitmapImage GetThumbnailBitmapImage(string videoPath)
        {
            // Every occurrence of ".mp4" is replaced, for example C:\v\intro.mp4 becomes
            // C:\v\intro.png.
            string thumbnailPath = videoPath.Replace(".mp4", ".png");

            if (!File.Exists(thumbnailPath))
            {
                CreateThumbnail(videoPath, thumbnailPath);
            }

            return new System.Windows.Media.Imaging.BitmapImage(new Uri(thumbnailPath));
        }

        /// <summary>
        /// A Bitmap loaded from a file keeps that file open until the caller disposes it.
        /// </summary>
        public static Bitmap GetThumbnail(string videoPath)
        {
            string thumbnailPath = videoPath.Replace(".mp4", ".png");

            if (!File.Exists(thumbnailPath))
            {
                CreateThumbnail(videoPath, thumbnailPath);
            }

            return new Bitmap(thumbnailPath);
        }

        public static void CreateThumbnail(string videoPath, string thumbnailPath)
        {
            var videoFile = new MediaFile { Filename = videoPath };
            var outputFile = new MediaFile { Filename = thumbnailPath };

            using (var engine = new Engine())
            {
                engine.GetMetadata(videoFile);

                // The thumbnail is taken from the frame at the 3-second mark.
                var options = new ConversionOptions { Seek = TimeSpan.FromSeconds(3) };
                engine.GetThumbnail(videoFile, outputFile, options);
            }
        }
    }
}
