/*
 * Tests VideoManager against real clips that the ffmpeg executable writes into fresh temporary
 * folders. Listing is expected to filter by extension, sort by name and report durations.
 * Thumbnails are expected to match the clip's frame size and to be saved once beside the video.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using LaunchBoxPlugins.Data.Video.Managers;
using Xunit;

namespace LaunchBoxPlugins.Data.Video.Tests
{
    public class VideoManagerTests
    {
        internal static void MakeVideo(string path, double seconds)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Renders ffmpeg's built-in test pattern at 320x240 and 10 frames per second for the
            // given length, and -y overwrites any existing file.
            var ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", $"-y -loglevel error -f lavfi -i testsrc=duration={seconds}:size=320x240:rate=10 \"{path}\"") { UseShellExecute = false });
            ffmpeg.WaitForExit();
            Assert.Equal(0, ffmpeg.ExitCode);
        }

        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void GetVideosListsMatchingFilesSortedWithDurations()
        {
            var folder = NewFolder();
            MakeVideo(Path.Combine(folder, "b.mp4"), 7.6);
            // This file has a matching extension but holds no video, yet it is still expected in
            // the list with duration 0.
            File.WriteAllText(Path.Combine(folder, "a.mp4"), "not a video");
            File.WriteAllText(Path.Combine(folder, "c.png"), "");

            var videos = VideoManager.GetVideos(folder, new[] { ".mp4" });

            Assert.Equal(new[] { "a", "b" }, videos.Select(v => v.Name));
            Assert.Equal("b.mp4", videos[1].FileName);
            Assert.Equal(Path.Combine(folder, "b.mp4"), videos[1].Path);
            Assert.Equal(0, videos[0].Duration);
            // The 7.6-second clip is expected as 8000, so durations are expected in whole seconds,
            // expressed as milliseconds.
            Assert.Equal(8000, videos[1].Duration);
            // When no file matches the extension, the result is expected to be null rather than an
            // empty list.
            Assert.Null(VideoManager.GetVideos(folder, new[] { ".avi" }));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void GetThumbnailSavesTheFrameOnceBesideTheVideo()
        {
            var folder = NewFolder();
            var videoPath = Path.Combine(folder, "clip.mp4");
            var thumbnailPath = Path.Combine(folder, "clip.png");
            MakeVideo(videoPath, 5);

            using (var thumbnail = VideoManager.GetThumbnail(videoPath))
            {
                Assert.Equal(320, thumbnail.Width);
                Assert.Equal(240, thumbnail.Height);
            }

            var written = File.GetLastWriteTimeUtc(thumbnailPath);
            VideoManager.GetThumbnail(videoPath).Dispose();
            // An unchanged write time after the second call shows that the saved thumbnail was
            // reused rather than written again.
            Assert.Equal(written, File.GetLastWriteTimeUtc(thumbnailPath));
            Directory.Delete(folder, true);
        }
    }
}
