/*
 * Plain settable IVideo, filled by VideoManager.GetVideos and used for the blank startup entry.
 */
using LaunchBoxPlugins.Data.Video.Interfaces;

namespace LaunchBoxPlugins.Data.Video.Models
{
    public class Video : IVideo
    {
        public string Name { get; set; }
        public string FileName { get; set; }
        public string Path { get; set; }
        public int Duration { get; set; }
    }
}
