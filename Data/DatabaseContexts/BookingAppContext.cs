using System.Text.RegularExpressions;
using BookingApp.Data.Entities;
using Microsoft.EntityFrameworkCore;

namespace BookingApp.Data.DatabaseContexts;

/// <summary>
/// EF Core context over the MariaDB database. Tables keep the names of the SQL Server schema and
/// every column is the snake_case of its property name (RoomId is room_id). Strings the schema leaves
/// optional are marked so, whatever their nullability in the entity.
/// </summary>
public class BookingAppContext : DbContext
{
    public BookingAppContext(DbContextOptions<BookingAppContext> options) : base(options)
    {
    }

    /// <summary>
    /// The sets are virtual so mocking libraries can override them in tests.
    /// </summary>
    public virtual DbSet<RRoom> RRooms { get; set; }
    public virtual DbSet<RRoomBed> RRoomBeds { get; set; }
    public virtual DbSet<RRoomCapacity> RRoomCapacities { get; set; }
    public virtual DbSet<RRoomFacility> RRoomFacilities { get; set; }
    public virtual DbSet<RRoomGallery> RRoomGalleries { get; set; }
    public virtual DbSet<RRoomNearbyPlace> RRoomNearbyPlaces { get; set; }
    public virtual DbSet<SBedType> SBedTypes { get; set; }
    public virtual DbSet<SBusinessType> SBusinessTypes { get; set; }
    public virtual DbSet<SCity> SCities { get; set; }
    public virtual DbSet<SCommonFacility> SCommonFacilities { get; set; }
    public virtual DbSet<SCountry> SCountries { get; set; }
    public virtual DbSet<SDivision> SDivisions { get; set; }
    public virtual DbSet<SFacilityCat> SFacilityCats { get; set; }
    public virtual DbSet<SProvince> SProvinces { get; set; }
    public virtual DbSet<SRole> SRoles { get; set; }
    public virtual DbSet<SRoomType> SRoomTypes { get; set; }
    public virtual DbSet<STripBookingType> STripBookingTypes { get; set; }
    public virtual DbSet<STripCategory> STripCategories { get; set; }
    public virtual DbSet<STripFacility> STripFacilities { get; set; }
    public virtual DbSet<UAddress> UAddresses { get; set; }
    public virtual DbSet<UMerchantGallery> UMerchantGalleries { get; set; }
    public virtual DbSet<UUser> UUsers { get; set; }
    public virtual DbSet<UUserDetail> UUserDetails { get; set; }
    public virtual DbSet<TTrip> TTrips { get; set; }
    public virtual DbSet<TTripItineraryDay> TTripItineraryDays { get; set; }
    public virtual DbSet<TTripItineraryDayDetail> TTripItineraryDayDetails { get; set; }
    public virtual DbSet<TTripFacility> TTripFacilities { get; set; }
    public virtual DbSet<TTripGallery> TTripGalleries { get; set; }
    public virtual DbSet<VVehicle> VVehicles { get; set; }
    public virtual DbSet<VVehicleCity> VVehicleCities { get; set; }
    public virtual DbSet<VVehicleFacility> VVehicleFacilities { get; set; }
    public virtual DbSet<VVehicleGallery> VVehicleGalleries { get; set; }
    public virtual DbSet<VVehicleInspection> VVehicleInspections { get; set; }
    public virtual DbSet<VVehicleInspectionImage> VVehicleInspectionImages { get; set; }

    /// <summary>
    /// Tables, keys and relations are declared first, and the loop at the end then renames every
    /// column. It must stay last.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RRoom>(e =>
        {
            e.ToTable("R_Room").HasKey(x => x.RoomId);
            e.HasOne(x => x.Owner).WithMany(x => x.RRooms).HasForeignKey(x => x.OwnerId);
        });
        modelBuilder.Entity<RRoomBed>(e =>
        {
            // The key is also the foreign key to R_Room, so a room has at most one bed row, and
            // that row shares the room's id.
            e.ToTable("R_RoomBed").HasKey(x => x.RoomId);
            // The generic argument marks RRoomBed as the dependent end of the one-to-one.
            e.HasOne(x => x.Room).WithOne(x => x.RRoomBed).HasForeignKey<RRoomBed>(x => x.RoomId);
        });
        modelBuilder.Entity<RRoomCapacity>(e =>
        {
            // Same shared-key one-to-one as R_RoomBed: at most one capacity row per room.
            e.ToTable("R_RoomCapacity").HasKey(x => x.RoomId);
            e.HasOne(x => x.Room).WithOne(x => x.RRoomCapacity).HasForeignKey<RRoomCapacity>(x => x.RoomId);
        });
        // No HasKey on this or the other bare mappings. EF finds the key by convention (a property
        // named Id or <type name>Id), and building the model fails if there is none.
        modelBuilder.Entity<RRoomFacility>().ToTable("R_Room_facilities");
        modelBuilder.Entity<RRoomGallery>().ToTable("R_RoomGallery");
        // NearyId is the key as spelled; the loop below maps it to the column neary_id.
        modelBuilder.Entity<RRoomNearbyPlace>().ToTable("R_RoomNearbyPlaces").HasKey(x => x.NearyId);
        modelBuilder.Entity<SBedType>().ToTable("S_BedTypes").HasKey(x => x.BedTypeId);
        modelBuilder.Entity<SBusinessType>().ToTable("S_Business_Type").HasKey(x => x.BusinessTypeId);
        modelBuilder.Entity<SCity>().ToTable("S_City").HasKey(x => x.CityId);
        modelBuilder.Entity<SCommonFacility>().ToTable("S_Common_facilities").HasKey(x => x.FacId);
        modelBuilder.Entity<SCountry>(e =>
        {
            e.ToTable("S_Country").HasKey(x => x.CountryId);
            e.Property(x => x.Flag).IsRequired(false);
        });
        modelBuilder.Entity<SDivision>().ToTable("S_Division").HasKey(x => x.DivId);
        modelBuilder.Entity<SFacilityCat>().ToTable("S_FacilityCat").HasKey(x => x.FacilityTypeId);
        modelBuilder.Entity<SProvince>().ToTable("S_Province").HasKey(x => x.ProvinceId);
        modelBuilder.Entity<SRole>().ToTable("S_Role").HasKey(x => x.RoleId);
        modelBuilder.Entity<SRoomType>().ToTable("S_RoomType").HasKey(x => x.RoomTypeId);
        modelBuilder.Entity<STripBookingType>().ToTable("S_TripBookingType").HasKey(x => x.BookingTypeId);
        modelBuilder.Entity<STripCategory>().ToTable("S_TripCategory").HasKey(x => x.CategoryId);
        modelBuilder.Entity<STripFacility>().ToTable("S_TripFacility").HasKey(x => x.FacilityId);
        modelBuilder.Entity<UAddress>(e =>
        {
            e.ToTable("U_Address").HasKey(x => x.AddressId);
            e.Property(x => x.ZipCode).IsRequired(false);
            e.Property(x => x.NearestLandmark).IsRequired(false);
        });
        modelBuilder.Entity<UMerchantGallery>().ToTable("U_MerchantGallery");
        modelBuilder.Entity<UUser>(e =>
        {
            e.ToTable("U_User").HasKey(x => x.UserId);
            e.Property(x => x.Email).IsRequired(false);
            e.HasOne(x => x.UserTypeNavigation).WithMany(x => x.UUsers).HasForeignKey(x => x.UserType);
        });
        modelBuilder.Entity<UUserDetail>(e =>
        {
            // The merchant id is both key and foreign key to the user, so each user has at most
            // one details row.
            e.ToTable("U_UserDetails").HasKey(x => x.MerchantId);
            e.Property(x => x.BussinessName).IsRequired(false);
            e.Property(x => x.BussinessType).IsRequired(false);
            e.Property(x => x.BussinessDetail).IsRequired(false);
            e.HasOne(x => x.Merchant).WithOne(x => x.UUserDetail).HasForeignKey<UUserDetail>(x => x.MerchantId);
        });
        modelBuilder.Entity<VVehicle>(e =>
        {
            e.ToTable("V_Vehicle").HasKey(x => x.VehicleId);
            // Two foreign keys to the same principal each need their own HasOne. WithMany() with
            // no argument adds no back-collection on the principal.
            e.HasOne(x => x.Owner).WithMany().HasForeignKey(x => x.OwnerId);
            e.HasOne(x => x.Creator).WithMany().HasForeignKey(x => x.CreatedBy);
        });
        modelBuilder.Entity<VVehicleCity>().ToTable("V_VehicleCity");
        modelBuilder.Entity<VVehicleFacility>(e =>
        {
            e.ToTable("V_Vehicle_facilities");
            // WithMany() without a lambda leaves no navigation collection on the category or
            // facility side.
            e.HasOne(x => x.Cat).WithMany().HasForeignKey(x => x.CatId);
            e.HasOne(x => x.Facility).WithMany().HasForeignKey(x => x.FacilityId);
        });
        modelBuilder.Entity<VVehicleGallery>().ToTable("V_VehicleGallery");
        modelBuilder.Entity<VVehicleInspection>().ToTable("V_VehicleInspection");
        modelBuilder.Entity<VVehicleInspectionImage>().ToTable("V_VehicleInspectionImage");

        modelBuilder.Entity<TTrip>(e =>
        {
            e.ToTable("T_Trip").HasKey(x => x.TripId);
            e.HasOne(x => x.Owner).WithMany().HasForeignKey(x => x.OwnerId);
            e.HasOne(x => x.Category).WithMany().HasForeignKey(x => x.CategoryId);
            e.HasOne(x => x.BookingType).WithMany().HasForeignKey(x => x.BookingTypeId);
            e.HasOne(x => x.City).WithMany().HasForeignKey(x => x.CityId);
        });
        modelBuilder.Entity<TTripItineraryDay>(e =>
        {
            e.ToTable("T_TripItineraryDay").HasKey(x => x.Id);
            e.HasOne(x => x.Trip).WithMany(x => x.TTripItineraryDays).HasForeignKey(x => x.TripId);
        });
        modelBuilder.Entity<TTripItineraryDayDetail>(e =>
        {
            e.ToTable("T_TripItineraryDayDetail").HasKey(x => x.Id);
            // Deleting a day deletes its detail rows. This is the only explicit delete behaviour
            // here; the other relations get EF's default for their foreign key's nullability.
            e.HasOne(x => x.Day).WithMany(x => x.TTripItineraryDayDetails).HasForeignKey(x => x.DayId).OnDelete(DeleteBehavior.Cascade);
        });
        modelBuilder.Entity<TTripFacility>(e =>
        {
            e.ToTable("T_TripFacility").HasKey(x => x.Id);
            e.HasOne(x => x.Trip).WithMany(x => x.TTripFacilities).HasForeignKey(x => x.TripId);
            e.HasOne(x => x.Facility).WithMany().HasForeignKey(x => x.FacilityId);
        });
        modelBuilder.Entity<TTripGallery>(e =>
        {
            e.ToTable("T_TripGallery").HasKey(x => x.Id);
            e.HasOne(x => x.Trip).WithMany(x => x.TTripGalleries).HasForeignKey(x => x.TripId);
        });

        // Covers every property EF knows about, and overwrites any column name set above, so a
        // HasColumnName in an entity block would not survive.
        foreach (var entity in modelBuilder.Model.GetEntityTypes())
        {
            foreach (var property in entity.GetProperties())
            {
                // An underscore goes before a capital that follows a lowercase letter or digit,
                // and before the last capital of a run that is followed by lowercase; then the
                // whole name is lowercased. RoomId becomes room_id, BussinessName becomes
                // bussiness_name, HTTPStatus becomes http_status and Line2Text becomes line2_text.
                // Each match fills only one group, so the other half of $1$2 is empty. Renaming a
                // property renames its column.
                property.SetColumnName(Regex.Replace(property.Name, "(?<=[a-z0-9])([A-Z])|(?<=[A-Z])([A-Z])(?=[a-z])", "_$1$2").ToLower());
            }
        }
    }
}
