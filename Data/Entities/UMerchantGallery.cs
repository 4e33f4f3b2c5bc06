/*
 * Stores one media file attached to a user, with its type, path, optional caption and thumbnail,
 * and an active flag.
 */
namespace BookingApp.Data.Entities;

public class UMerchantGallery
{
    public int Id { get; set; }

    public int UserId { get; set; }

    public string FileType { get; set; } = null!;

    public string Filepath { get; set; } = null!;

    public string? Caption { get; set; }

    public string? Thumbnail { get; set; }

    public bool IsActive { get; set; }

    public virtual UUser User { get; set; } = null!;
}
