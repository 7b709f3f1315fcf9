/*
 * Builds the list of startup video choices. A blank entry always comes first, followed by every
 * .mp4 file found anywhere under the Startups folder in the application's directory, in sorted
 * path order. Both paths are fixed once from the application startup directory and exposed
 * read-only.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LaunchBoxPlugins.Data.Video.Interfaces;
using LaunchBoxPlugins.Data.Video.Models;

namespace LaunchBoxPlugins.Data.Video.Managers
{
    public class StartupVideoLocator
    {
        private static string _startupVideosFolderPath = Path.Combine(Application.StartupPath, "Videos", "Startups");
        private static string _startupVideoPath = Path.Combine(Application.StartupPath, "Videos", "startup.mp4");

        public static string StartupVideosFolderPath => _startupVideosFolderPath;
        
        public static string StartupVideoPath => _startupVideoPath;
        
        public static IList<IVideo> GetStartupVideos()
        {
            var list = new List<IVideo>();
            // The entry has an empty name and file name, a null Path and a Duration of 0.
            var noSelection = new Models.Video
            {
                Name = "",
                FileName = ""
            };
            
            list.Add(noSelection);
            // Matching uses List.Contains, so it is case-sensitive: a file ending in ".MP4" is not
            // listed.
            List<string> validExtensions = new List<string>()
            {
                ".mp4"
            };
            
            IList<IVideo> startupVideos = VideoManager.GetVideos(_startupVideosFolderPath, validExtensions);
            
            // GetVideos returns null when the folder is missing or holds no matching file. In that
            // case only the blank entry is returned.
            if (startupVideos != null)
            {
                list.AddRange(startupVideos);
            }

            return list;
        }
    }
}
