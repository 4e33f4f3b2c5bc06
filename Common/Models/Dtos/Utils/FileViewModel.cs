/*
 * One stored file entry with a path, caption, thumbnail and file type; galleries and inspection
 * image answers share it.
 */
namespace BookingApp.Common.Models.Dtos.Utils
{
    public class FileViewModel
    {
        public int Id { get; set; }
        public string? Filepath { get; set; }
        public string? Caption { get; set; }
        public string? Thumbnail { get; set; }
        public string? FileType { get; set; }
    }
}
