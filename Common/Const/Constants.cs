namespace BookingApp.Common.Const
{
    /// <summary>
    /// Upload folders under the web root, one per kind of image.
    /// </summary>
    public class Constants
    {
        public enum Folders { ProfileImages, MerchantImages, Room, Trip, VEHICLES, VEHICLEINSPECTION }
    }
}
