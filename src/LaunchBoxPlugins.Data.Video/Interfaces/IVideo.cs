/*
 * Describes a found video: display name, file name, full path and duration.
 */
namespace LaunchBoxPlugins.Data.Video.Interfaces
{
    public interface IVideo
    {
        string Name { get; set; }
        string FileName { get; set; }
        string Path { get; set; }
        int Duration { get; set; }
    }
}
