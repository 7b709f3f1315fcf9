/*
 * Checks the startup video list against the startup videos folder itself. It expects a single
 * blank-named entry while the folder is missing or empty. Once two clips exist, it expects that
 * entry followed by the clips sorted by name.
 */
using System.IO;
using System.Linq;
using LaunchBoxPlugins.Data.Video.Managers;
using Xunit;

namespace LaunchBoxPlugins.Data.Video.Tests
{
    public class StartupVideoLocatorTests
    {
        [Fact]
        public void GetStartupVideosGivesTheBlankEntryThenEachVideo()
        {
            var folder = StartupVideoLocator.StartupVideosFolderPath;
            Assert.Equal(new[] { "" }, StartupVideoLocator.GetStartupVideos().Select(v => v.Name));
            Directory.CreateDirectory(folder);
            try
            {
                Assert.Equal(new[] { "" }, StartupVideoLocator.GetStartupVideos().Select(v => v.Name));

                VideoManagerTests.MakeVideo(Path.Combine(folder, "intro.mp4"), 5);
                // This clip sits in a subfolder and is still expected in the list, so the search
                // has to reach nested folders.
                VideoManagerTests.MakeVideo(Path.Combine(folder, "arcade", "attract.mp4"), 5);

                var videos = StartupVideoLocator.GetStartupVideos();

                Assert.Equal(new[] { "", "attract", "intro" }, videos.Select(v => v.Name));
                // The blank entry is expected to report 0, while each 5-second clip reports 5000
                // ms.
                Assert.Equal(new[] { 0, 5000, 5000 }, videos.Select(v => v.Duration));
                Assert.EndsWith(Path.Combine("Videos", "startup.mp4"), StartupVideoLocator.StartupVideoPath);
            }
            finally
            {
                Directory.Delete(folder, true);
                var videosFolder = Path.GetDirectoryName(folder);
                // The parent folder is removed only if it is left empty, so any existing content
                // in it survives the test.
                if (Directory.GetFileSystemEntries(videosFolder).Length == 0)
                {
                    Directory.Delete(videosFolder);
                }
            }
        }
    }
}
