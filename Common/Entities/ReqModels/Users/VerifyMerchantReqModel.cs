using Microsoft.AspNetCore.Http;

namespace BookingApp.Common.Entities.ReqModels.Users
{
    /// <summary>
    /// Multipart upload: v_doc_type is the caption or document type, File the upload, UserId its
    /// owner.
    /// </summary>
    public class VerifyMerchantReqModel
    {
        public int UserId { get; set; }
        public string? v_doc_type { get; set; }
        public IFormFile? File { get; set; }
    }
}
