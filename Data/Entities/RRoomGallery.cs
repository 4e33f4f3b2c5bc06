/*
 * Stores one media file of a room, with its type, path, optional caption and an active flag,
 * linked to the room by RoomId.
 */
namespace BookingApp.Data.Entities;

public class RRoomGallery
{
    public int Id { get; set; }

    public int RoomId { get; set; }

    public string FileType { get; set; } = null!;

    public string Filepath { get; set; } = null!;

    public string? Caption { get; set; }

    public bool IsActive { get; set; }

    public virtual RRoom Room { get; set; } = null!;
}
