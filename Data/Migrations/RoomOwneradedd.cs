/*
 * Adds a nullable integer column cat_id to the S_Common_facilities table, and removes it again on
 * rollback, as one step in the BookingAppContext migration history. Up and Down undo each other,
 * so applying and then reverting leaves the schema as it was, except that any cat_id values
 * written in between are lost. BuildTargetModel records the whole entity model as it stands once
 * Up has run. It first declares every table with its column types and keys. It then adds the
 * foreign keys between them and finally the navigations each principal exposes.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using BookingApp.Data.DatabaseContexts;

#nullable disable

namespace BookingApp.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(BookingAppContext))]
    [Migration("20250130110905_RoomOwneradedd")]
    public class RoomOwneradedd : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows already in S_Common_facilities receive NULL and the column can be
            // added to a populated table without a default value. The int? CatId property of
            // SCommonFacility in the target model below matches this column. No relationship is
            // configured for that property, so the database does not check the stored numbers
            // against any other table.
            migrationBuilder.AddColumn<int>(
                name: "cat_id",
                table: "S_Common_facilities",
                type: "int",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every value stored in it. Running Up again afterwards
            // brings the column back with NULL in every row, not the earlier values.
            migrationBuilder.DropColumn(
                name: "cat_id",
                table: "S_Common_facilities");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "9.0.0")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes IDENTITY the default value-generation strategy for integer keys in this model.
            // Each key marked ValueGeneratedOnAdd below is filled by the database on insert, so
            // callers leave it unset and read the assigned value back after saving.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // Room rows are the principal for the bed, capacity, facility and nearby-place tables,
            // which all point back here through room_id in the relationship blocks further down.
            modelBuilder.Entity("BookingApp.Data.Entities.RRoom", b =>
                {
                    // With the default seed and increment of 1, the first row inserted into an
                    // empty R_Room table gets room_id 1 and each later insert gets the next
                    // number. Gaps can appear after failed or rolled-back inserts.
                    b.Property<int>("RoomId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("room_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("RoomId"));

                    // IsRequired on a string maps to a NOT NULL column. An empty string is still
                    // accepted; only null is refused.
                    b.Property<string>("AgeRestriction")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("age_restriction");

                    b.Property<string>("CancelPolicy")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("cancel_policy");

                    // CheckIn and CheckOut are stored as text of at most 50 characters, not as
                    // time values. On SQL Server a longer value makes the insert or update fail
                    // rather than being cut short.
                    b.Property<string>("CheckIn")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("check_in");

                    b.Property<string>("CheckOut")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("check_out");

                    // The datetime column type covers the years 1753 to 9999 in steps of about 3
                    // ms. A non-nullable DateTime left at its default of year 1 therefore cannot
                    // be stored, and times are rounded, so 12:00:00.001 is saved as 12:00:00.000.
                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("datetime")
                        .HasColumnName("created_at");

                    // CreatedBy, Franchise and RoomAddress are plain int columns here. No
                    // relationship is configured for any of them, so no foreign key constrains
                    // their values.
                    b.Property<int>("CreatedBy")
                        .HasColumnType("int")
                        .HasColumnName("created_by");

                    b.Property<int>("Franchise")
                        .HasColumnType("int")
                        .HasColumnName("franchise");

                    // IsActive, IsDeleted and IsVerified are separate non-null bit columns with no
                    // default in the model. Each insert writes whatever the entity holds, which is
                    // false unless it has been set.
                    b.Property<bool>("IsActive")
                        .HasColumnType("bit")
                        .HasColumnName("is_active");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("bit")
                        .HasColumnName("is_deleted");

                    b.Property<bool>("IsVerified")
                        .HasColumnType("bit")
                        .HasColumnName("is_verified");

                    b.Property<DateTime>("ModifiedAt")
                        .HasColumnType("datetime")
                        .HasColumnName("modified_at");

                    b.Property<bool>("PartyAllowed")
                        .HasColumnType("bit")
                        .HasColumnName("party_allowed");

                    b.Property<bool>("PetsAllowed")
                        .HasColumnType("bit")
                        .HasColumnName("pets_allowed");

                    // decimal(18, 2) holds up to 16 digits before the point and exactly two after.
                    // A price such as 99.999 therefore cannot come back unchanged; only two
                    // fraction digits survive the save.
                    b.Property<decimal>("PricePerNight")
                        .HasColumnType("decimal(18, 2)")
                        .HasColumnName("price_per_night");

                    b.Property<string>("RequiredDoc")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("required_doc");

                    b.Property<int>("RoomAddress")
                        .HasColumnType("int")
                        .HasColumnName("room_address");

                    b.Property<string>("RoomDescription")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("room_description");

                    b.Property<int>("RoomSize")
                        .HasColumnType("int")
                        .HasColumnName("room_size");

                    b.Property<string>("RoomType")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("room_type");

                    b.Property<bool>("SmokingAllowed")
                        .HasColumnType("bit")
                        .HasColumnName("smoking_allowed");

                    // No HasName is given, so the primary key takes EF's default name PK_R_Room.
                    // The location tables below name their keys explicitly instead.
                    b.HasKey("RoomId");

                    // The null second argument is the schema. None is named, so the table is
                    // created in the connection's default schema; every ToTable call in this model
                    // does the same.
                    b.ToTable("R_Room", (string)null);
                });

            // RRoomBed shares its key with the room. RoomId is both its primary key and the
            // foreign key configured further down, so a room has at most one bed row.
            modelBuilder.Entity("BookingApp.Data.Entities.RRoomBed", b =>
                {
                    // There is no ValueGeneratedOnAdd and no identity call on this key. The value
                    // must be set to the id of an existing R_Room row before the bed row is
                    // inserted, or the foreign key check rejects it.
                    b.Property<int>("RoomId")
                        .HasColumnType("int")
                        .HasColumnName("room_id");

                    // BabyCot and ExtraBed are non-null bit columns. SingleBed, DoubleBed and
                    // Washroom are non-null int columns with no range check in the model, so the
                    // model itself does not refuse a negative number.
                    b.Property<bool>("BabyCot")
                        .HasColumnType("bit")
                        .HasColumnName("baby_cot");

                    // BedType is free text, not a key into S_BedTypes; no relationship links the
                    // two tables in this model.
                    b.Property<string>("BedType")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("bed_type");

                    b.Property<int>("DoubleBed")
                        .HasColumnType("int")
                        .HasColumnName("double_bed");

                    b.Property<bool>("ExtraBed")
                        .HasColumnType("bit")
                        .HasColumnName("extra_bed");

                    b.Property<int>("SingleBed")
                        .HasColumnType("int")
                        .HasColumnName("single_bed");

                    b.Property<int>("Washroom")
                        .HasColumnType("int")
                        .HasColumnName("washroom");

                    b.HasKey("RoomId");

                    b.ToTable("R_RoomBed", (string)null);
                });

            // Capacity follows the same one-row-per-room pattern as the bed table. room_id is both
            // key and foreign key, and the row is deleted with its room.
            modelBuilder.Entity("BookingApp.Data.Entities.RRoomCapacity", b =>
                {
                    b.Property<int>("RoomId")
                        .HasColumnType("int")
                        .HasColumnName("room_id");

                    // Adult, Children and Infant are separate non-null int columns, so every
                    // capacity row must carry a value for all three, even if it is zero.
                    b.Property<int>("Adult")
                        .HasColumnType("int")
                        .HasColumnName("adult");

                    b.Property<int>("Children")
                        .HasColumnType("int")
                        .HasColumnName("children");

                    b.Property<int>("Infant")
                        .HasColumnType("int")
                        .HasColumnName("infant");

                    b.HasKey("RoomId");

                    b.ToTable("R_RoomCapacity", (string)null);
                });

            // Each row links a room to a common facility and a facility category. Each row has its
            // own identity id and no unique index covers the pair, so the same room and facility
            // can be linked more than once.
            modelBuilder.Entity("BookingApp.Data.Entities.RRoomFacility", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id"));

                    b.Property<bool>("AdditionalCharges")
                        .HasColumnType("bit")
                        .HasColumnName("additional_charges");

                    // CatId is a required int on this join table. It is separate from the nullable
                    // cat_id column that Up adds to S_Common_facilities; the two are configured
                    // independently.
                    b.Property<int>("CatId")
                        .HasColumnType("int")
                        .HasColumnName("cat_id");

                    b.Property<int>("FacilityId")
                        .HasColumnType("int")
                        .HasColumnName("facility_id");

                    b.Property<int>("RoomId")
                        .HasColumnType("int")
                        .HasColumnName("room_id");

                    b.HasKey("Id");

                    // There is one non-unique index per foreign key column. Each index speeds
                    // joins and lookups on that column, as well as the reference checks the server
                    // runs when a parent row is deleted.
                    b.HasIndex("CatId");

                    b.HasIndex("FacilityId");

                    b.HasIndex("RoomId");

                    b.ToTable("R_Room_facilities", (string)null);
                });

            // Nearby places are many per room. RoomId is an ordinary indexed foreign key rather
            // than the primary key, and NearyId is the identity key.
            modelBuilder.Entity("BookingApp.Data.Entities.RRoomNearbyPlace", b =>
                {
                    b.Property<int>("NearyId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("neary_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("NearyId"));

                    // Distance keeps two fraction digits like the room price; the model names no
                    // unit for it.
                    b.Property<decimal>("Distance")
                        .HasColumnType("decimal(18, 2)")
                        .HasColumnName("distance");

                    // PlaceName is capped at 50 characters and is NOT NULL; a longer or missing
                    // name makes the save fail.
                    b.Property<string>("PlaceName")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("place_name");

                    b.Property<int>("RoomId")
                        .HasColumnType("int")
                        .HasColumnName("room_id");

                    b.HasKey("NearyId");

                    b.HasIndex("RoomId");

                    b.ToTable("R_RoomNearbyPlaces", (string)null);
                });

            // A bed-type lookup with an identity key and an active flag. No other table in this
            // model refers to it by foreign key.
            modelBuilder.Entity("BookingApp.Data.Entities.SBedType", b =>
                {
                    b.Property<int>("BedTypeId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("bed_type_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("BedTypeId"));

                    b.Property<bool>("IsActive")
                        .HasColumnType("bit")
                        .HasColumnName("is_active");

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("title");

                    b.HasKey("BedTypeId");

                    b.ToTable("S_BedTypes", (string)null);
                });

            // BusinessDetails has no IsRequired call, so it maps to a nullable column, while
            // BusinessType is NOT NULL.
            modelBuilder.Entity("BookingApp.Data.Entities.SBusinessType", b =>
                {
                    b.Property<int>("BusinessTypeId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("business_type_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("BusinessTypeId"));

                    b.Property<string>("BusinessDetails")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("business_details");

                    b.Property<string>("BusinessType")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("business_type");

                    b.Property<bool>("IsActive")
                        .HasColumnType("bit")
                        .HasColumnName("is_active");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("bit")
                        .HasColumnName("is_deleted");

                    b.HasKey("BusinessTypeId");

                    b.ToTable("S_Business_Type", (string)null);
                });

            // City is the lowest level of the country, province, division and city chain. Each
            // city belongs to exactly one division through the required DivisionId, which is
            // indexed below.
            modelBuilder.Entity("BookingApp.Data.Entities.SCity", b =>
                {
                    b.Property<int>("CityId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("city_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("CityId"));

                    // City names may run to 500 characters, far longer than the 50 allowed for
                    // division and province names.
                    b.Property<string>("CityName")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasColumnName("city_name");

                    b.Property<int>("DivisionId")
                        .HasColumnType("int")
                        .HasColumnName("division_id");

                    // The key constraint is named PK_U_City rather than the PK_S_City that EF
                    // would derive from the table name. EF uses this exact name whenever it
                    // generates an operation that drops or rebuilds the key.
                    b.HasKey("CityId")
                        .HasName("PK_U_City");

                    b.HasIndex("DivisionId");

                    b.ToTable("S_City", (string)null);
                });

            // The facility master list that the join table points at through FacilityId. Deleting
            // a facility here removes its room links by cascade.
            modelBuilder.Entity("BookingApp.Data.Entities.SCommonFacility", b =>
                {
                    b.Property<int>("FacId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("fac_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("FacId"));

                    // int? keeps the model in step with the nullable column added in Up. A row
                    // that never had a category set reads back as null, not zero.
                    b.Property<int?>("CatId")
                        .HasColumnType("int")
                        .HasColumnName("cat_id");

                    b.Property<string>("Facility")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("facility");

                    b.Property<string>("Icon")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("icon");

                    b.HasKey("FacId");

                    b.ToTable("S_Common_facilities", (string)null);
                });

            // Countries sit at the top of the location chain. Deleting one cascades to its
            // provinces and, through them, to divisions and cities. It also cascades directly to
            // the addresses that name the country.
            modelBuilder.Entity("BookingApp.Data.Entities.SCountry", b =>
                {
                    b.Property<int>("CountryId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("country_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("CountryId"));

                    b.Property<string>("Flag")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("flag");

                    b.Property<bool>("IsActive")
                        .HasColumnType("bit")
                        .HasColumnName("is_active");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("name");

                    // Like the city, division and province keys, this constraint carries a U_
                    // prefixed name that differs from its S_ table name.
                    b.HasKey("CountryId")
                        .HasName("PK_U_Country");

                    b.ToTable("S_Country", (string)null);
                });

            // The middle level of the location chain, tied to exactly one province by the
            // required, indexed ProvinceId.
            modelBuilder.Entity("BookingApp.Data.Entities.SDivision", b =>
                {
                    b.Property<int>("DivId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("div_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("DivId"));

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("name");

                    b.Property<int>("ProvinceId")
                        .HasColumnType("int")
                        .HasColumnName("province_id");

                    b.HasKey("DivId")
                        .HasName("PK_U_Division");

                    b.HasIndex("ProvinceId");

                    b.ToTable("S_Division", (string)null);
                });

            // Facility categories. Join rows refer to them through CatId, and deleting a category
            // deletes those rows by cascade.
            modelBuilder.Entity("BookingApp.Data.Entities.SFacilityCat", b =>
                {
                    b.Property<int>("FacilityTypeId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("facility_type_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("FacilityTypeId"));

                    b.Property<string>("FacilityType")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("facility_type");

                    b.Property<bool>("IsActive")
                        .HasColumnType("bit")
                        .HasColumnName("is_active");

                    b.Property<string>("TypeIcon")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("type_icon");

                    b.HasKey("FacilityTypeId");

                    b.ToTable("S_FacilityCat", (string)null);
                });

            // Each province belongs to one country through the required, indexed CountryId, and is
            // itself the parent of divisions.
            modelBuilder.Entity("BookingApp.Data.Entities.SProvince", b =>
                {
                    b.Property<int>("ProvinceId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("province_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("ProvinceId"));

                    b.Property<int>("CountryId")
                        .HasColumnType("int")
                        .HasColumnName("country_id");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("name");

                    b.HasKey("ProvinceId")
                        .HasName("PK_U_Province");

                    b.HasIndex("CountryId");

                    b.ToTable("S_Province", (string)null);
                });

            // Roles. UUser.UserType is the foreign key into this table, so each user must point at
            // an existing role. Deleting a role cascades to the users that hold it.
            modelBuilder.Entity("BookingApp.Data.Entities.SRole", b =>
                {
                    b.Property<int>("RoleId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("role_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("RoleId"));

                    b.Property<string>("RoleName")
                        .IsRequired()
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasColumnName("role_name");

                    b.HasKey("RoleId");

                    b.ToTable("S_Role", (string)null);
                });

            // 4000 is the largest length nvarchar accepts before switching to max. R_Room.RoomType
            // is free text, not a key into this table.
            modelBuilder.Entity("BookingApp.Data.Entities.SRoomType", b =>
                {
                    b.Property<int>("RoomTypeId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("room_type_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("RoomTypeId"));

                    b.Property<string>("Icon")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("icon");

                    b.Property<bool>("IsActive")
                        .HasColumnType("bit")
                        .HasColumnName("is_active");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("bit")
                        .HasColumnName("is_deleted");

                    b.Property<string>("RoomType")
                        .IsRequired()
                        .HasMaxLength(4000)
                        .HasColumnType("nvarchar(4000)")
                        .HasColumnName("room_type");

                    b.HasKey("RoomTypeId");

                    b.ToTable("S_RoomType", (string)null);
                });

            // Addresses belong to a user and name every level of the location chain, each through
            // its own required foreign key. An insert fails unless the city, division, province,
            // country and user all exist. Each key is checked on its own, not against the others.
            modelBuilder.Entity("BookingApp.Data.Entities.UAddress", b =>
                {
                    b.Property<int>("AddressId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("address_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("AddressId"));

                    b.Property<string>("AddressTitle")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)")
                        .HasColumnName("address_title");

                    b.Property<string>("AdressDetail")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("adress_detail");

                    b.Property<int>("CityId")
                        .HasColumnType("int")
                        .HasColumnName("city_id");

                    b.Property<int>("CountryId")
                        .HasColumnType("int")
                        .HasColumnName("country_id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("datetime")
                        .HasColumnName("created_at");

                    b.Property<int>("DivId")
                        .HasColumnType("int")
                        .HasColumnName("div_id");

                    // decimal(9, 6) holds three digits before the point and six after, so values
                    // from -180.000000 to 180.000000 fit. Both coordinates are nullable, so an
                    // address may have no position at all.
                    b.Property<decimal?>("Lat")
                        .HasColumnType("decimal(9, 6)")
                        .HasColumnName("lat");

                    b.Property<decimal?>("Lng")
                        .HasColumnType("decimal(9, 6)")
                        .HasColumnName("lng");

                    b.Property<DateTime>("ModifiedAt")
                        .HasColumnType("datetime")
                        .HasColumnName("modified_at");

                    // NearestLandmark is optional text of up to 500 characters.
                    b.Property<string>("NearestLandmark")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasColumnName("nearest_landmark");

                    b.Property<int>("ProviceId")
                        .HasColumnType("int")
                        .HasColumnName("provice_id");

                    b.Property<int>("UserId")
                        .HasColumnType("int")
                        .HasColumnName("user_id");

                    // nchar(10) is fixed length. SQL Server pads shorter values with spaces, so
                    // "12345" reads back as "12345" followed by five spaces, and values over 10
                    // characters are refused.
                    b.Property<string>("ZipCode")
                        .IsFixedLength()
                        .HasMaxLength(10)
                        .HasColumnType("nchar(10)")
                        .HasColumnName("zip_code");

                    b.HasKey("AddressId");

                    b.HasIndex("CityId");

                    b.HasIndex("CountryId");

                    b.HasIndex("DivId");

                    b.HasIndex("ProviceId");

                    // The user index backs the foreign key to U_User. The four indexes above back
                    // the location keys in the same way.
                    b.HasIndex("UserId");

                    b.ToTable("U_Address", (string)null);
                });

            // The user table. City, Country, Division and Province here are nullable plain ints
            // with no relationship configured. They are separate from the required location keys
            // held on U_Address rows.
            modelBuilder.Entity("BookingApp.Data.Entities.UUser", b =>
                {
                    b.Property<int>("UserId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasColumnName("user_id");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("UserId"));

                    b.Property<int?>("City")
                        .HasColumnType("int")
                        .HasColumnName("city");

                    b.Property<int?>("Country")
                        .HasColumnType("int")
                        .HasColumnName("country");

                    b.Property<string>("CountryCode")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("country_code");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("datetime")
                        .HasColumnName("created_at");

                    b.Property<int>("CreatedBy")
                        .HasColumnType("int")
                        .HasColumnName("created_by");

                    b.Property<int?>("Division")
                        .HasColumnType("int")
                        .HasColumnName("division");

                    // Dob and the Last…At timestamps are nullable datetime, so an unset value is
                    // stored as NULL rather than hitting the year-1753 lower bound.
                    b.Property<DateTime?>("Dob")
                        .HasColumnType("datetime")
                        .HasColumnName("dob");

                    b.Property<string>("Email")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("email");

                    b.Property<string>("FcmToken")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("fcm_token");

                    b.Property<string>("Gender")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("gender");

                    b.Property<bool>("IsActive")
                        .HasColumnType("bit")
                        .HasColumnName("is_active");

                    b.Property<bool>("IsDeactivated")
                        .HasColumnType("bit")
                        .HasColumnName("is_deactivated");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("bit")
                        .HasColumnName("is_deleted");

                    // IsEmailVerified is bool?, so it can be false, true or null. IsMobileVerified
                    // is a plain non-null bool with only two states.
                    b.Property<bool?>("IsEmailVerified")
                        .HasColumnType("bit")
                        .HasColumnName("is_email_verified");

                    b.Property<bool>("IsMobileVerified")
                        .HasColumnType("bit")
                        .HasColumnName("is_mobile_verified");

                    b.Property<DateTime?>("LastActAt")
                        .HasColumnType("datetime")
                        .HasColumnName("last_act_at");

                    b.Property<DateTime?>("LastEmailVerifiedAt")
                        .HasColumnType("datetime")
                        .HasColumnName("last_email_verified_at");

                    b.Property<DateTime?>("LastMobileVerAt")
                        .HasColumnType("datetime")
                        .HasColumnName("last_mobile_ver_at");

                    b.Property<string>("Logo")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("logo");

                    // Mobile and Password are NOT NULL and limited to 50 characters each; saving a
                    // longer value fails on SQL Server.
                    b.Property<string>("Mobile")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("mobile");

                    b.Property<DateTime>("ModifiedAt")
                        .HasColumnType("datetime")
                        .HasColumnName("modified_at");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("name");

                    b.Property<string>("Password")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("password");

                    b.Property<int?>("Province")
                        .HasColumnType("int")
                        .HasColumnName("province");

                    // RoomBookingPercentage is a whole-number int with no range set in the model,
                    // so a value such as 12.5 cannot be stored and nothing here bounds it to
                    // 0–100.
                    b.Property<int>("RoomBookingPercentage")
                        .HasColumnType("int")
                        .HasColumnName("room_booking_percentage");

                    // UserType holds an S_Role key, per the relationship configured below, and the
                    // HasIndex on it backs that foreign key.
                    b.Property<int>("UserType")
                        .HasColumnType("int")
                        .HasColumnName("user_type");

                    b.HasKey("UserId");

                    b.HasIndex("UserType");

                    b.ToTable("U_User", (string)null);
                });

            // UUserDetail shares its key with the user. MerchantId is both primary key and foreign
            // key to U_User, so a user has at most one detail row, whose id must be taken from an
            // existing user.
            modelBuilder.Entity("BookingApp.Data.Entities.UUserDetail", b =>
                {
                    b.Property<int>("MerchantId")
                        .HasColumnType("int")
                        .HasColumnName("merchant_id");

                    b.Property<string>("BussinessDetail")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("bussiness_detail");

                    b.Property<string>("BussinessName")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("bussiness_name");

                    b.Property<string>("BussinessType")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("bussiness_type");

                    b.Property<string>("Facebook")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasColumnName("facebook");

                    b.Property<string>("Instagram")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasColumnName("instagram");

                    b.Property<bool>("IsProfComp")
                        .HasColumnType("bit")
                        .HasColumnName("is_prof_comp");

                    // IsVerfied is bool?, so null is stored distinctly from false. VerifiedBy and
                    // VDtm are also nullable, so an unverified row can leave all three empty.
                    b.Property<bool?>("IsVerfied")
                        .HasColumnType("bit")
                        .HasColumnName("is_verfied");

                    b.Property<DateTime?>("ModifiedDate")
                        .HasColumnType("datetime")
                        .HasColumnName("modified_date");

                    b.Property<string>("VDocType")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("v_doc_type");

                    b.Property<DateTime?>("VDtm")
                        .HasColumnType("datetime")
                        .HasColumnName("v_dtm");

                    b.Property<string>("VerfiedDoc")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("verfied_doc");

                    // VerifiedBy is a plain nullable int; no relationship ties it to U_User in
                    // this model.
                    b.Property<int?>("VerifiedBy")
                        .HasColumnType("int")
                        .HasColumnName("verified_by");

                    b.Property<string>("Website")
                        .HasMaxLength(500)
                        .HasColumnType("nvarchar(500)")
                        .HasColumnName("website");

                    b.Property<string>("Whatsapp")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)")
                        .HasColumnName("whatsapp");

                    b.HasKey("MerchantId");

                    b.ToTable("U_UserDetails", (string)null);
                });

            // This second pass adds relationships to the entity types declared above. Calling
            // Entity again with the same name extends the earlier configuration rather than
            // replacing it.
            modelBuilder.Entity("BookingApp.Data.Entities.RRoomBed", b =>
                {
                    // WithOne, together with a HasForeignKey that names RRoomBed, marks the bed
                    // row as the dependent side of the one-to-one. Deleting a room deletes its bed
                    // row through the cascade.
                    b.HasOne("BookingApp.Data.Entities.RRoom", "Room")
                        .WithOne("RRoomBed")
                        .HasForeignKey("BookingApp.Data.Entities.RRoomBed", "RoomId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_R_RoomBed_R_Room");

                    b.Navigation("Room");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.RRoomCapacity", b =>
                {
                    // Same shape as the bed relationship: one capacity row per room, removed with
                    // its room.
                    b.HasOne("BookingApp.Data.Entities.RRoom", "Room")
                        .WithOne("RRoomCapacity")
                        .HasForeignKey("BookingApp.Data.Entities.RRoomCapacity", "RoomId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_R_RoomCapacity_R_Room");

                    b.Navigation("Room");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.RRoomFacility", b =>
                {
                    // Three required, cascading keys: removing the category, the facility or the
                    // room deletes the matching join rows. Each parent reaches R_Room_facilities
                    // by a single cascade path, which SQL Server requires.
                    b.HasOne("BookingApp.Data.Entities.SFacilityCat", "Cat")
                        .WithMany("RRoomFacilities")
                        .HasForeignKey("CatId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_R_Room_facilities_S_FacilityCat");

                    b.HasOne("BookingApp.Data.Entities.SCommonFacility", "Facility")
                        .WithMany("RRoomFacilities")
                        .HasForeignKey("FacilityId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_R_Room_facilities_S_Common_facilities");

                    b.HasOne("BookingApp.Data.Entities.RRoom", "Room")
                        .WithMany("RRoomFacilities")
                        .HasForeignKey("RoomId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_R_Room_facilities_R_Room");

                    // Navigation registers the reference property on this dependent side. The
                    // matching collections are declared on the principals in the last group of
                    // blocks.
                    b.Navigation("Cat");

                    b.Navigation("Facility");

                    b.Navigation("Room");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.RRoomNearbyPlace", b =>
                {
                    // Nearby places cascade from the room, so deleting a room removes all its
                    // places.
                    b.HasOne("BookingApp.Data.Entities.RRoom", "Room")
                        .WithMany("RRoomNearbyPlaces")
                        .HasForeignKey("RoomId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_R_RoomNearbyPlaces_R_Room");

                    b.Navigation("Room");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.SCity", b =>
                {
                    // City to division, division to province and province to country all cascade.
                    // Deleting a country therefore removes the whole tree of provinces, divisions
                    // and cities below it.
                    b.HasOne("BookingApp.Data.Entities.SDivision", "Division")
                        .WithMany("SCities")
                        .HasForeignKey("DivisionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_U_City_U_Division");

                    b.Navigation("Division");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.SDivision", b =>
                {
                    // This link is the middle step of that cascade chain, from province down to
                    // division.
                    b.HasOne("BookingApp.Data.Entities.SProvince", "Province")
                        .WithMany("SDivisions")
                        .HasForeignKey("ProvinceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_U_Division_U_Province");

                    b.Navigation("Province");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.SProvince", b =>
                {
                    b.HasOne("BookingApp.Data.Entities.SCountry", "Country")
                        .WithMany("SProvinces")
                        .HasForeignKey("CountryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_U_Province_U_Country");

                    b.Navigation("Country");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.UAddress", b =>
                {
                    // The city, division, province and user keys have no OnDelete call, unlike the
                    // country key below, so they do not cascade. Deleting a country already
                    // reaches U_Address directly and also down the chain through city. SQL Server
                    // refuses a foreign key that would give a table a second cascade path. A row
                    // referenced by these keys therefore cannot be deleted while an address still
                    // points at it.
                    b.HasOne("BookingApp.Data.Entities.SCity", "City")
                        .WithMany("UAddresses")
                        .HasForeignKey("CityId")
                        .IsRequired()
                        .HasConstraintName("FK_U_Address_U_City");

                    b.HasOne("BookingApp.Data.Entities.SCountry", "Country")
                        .WithMany("UAddresses")
                        .HasForeignKey("CountryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_U_Address_U_Country");

                    b.HasOne("BookingApp.Data.Entities.SDivision", "Div")
                        .WithMany("UAddresses")
                        .HasForeignKey("DivId")
                        .IsRequired()
                        .HasConstraintName("FK_U_Address_U_Division");

                    b.HasOne("BookingApp.Data.Entities.SProvince", "Provice")
                        .WithMany("UAddresses")
                        .HasForeignKey("ProviceId")
                        .IsRequired()
                        .HasConstraintName("FK_U_Address_U_Province");

                    // A user who still has addresses cannot be deleted until those rows are
                    // removed. The user's detail row, by contrast, goes with the user by cascade.
                    b.HasOne("BookingApp.Data.Entities.UUser", "User")
                        .WithMany("UAddresses")
                        .HasForeignKey("UserId")
                        .IsRequired()
                        .HasConstraintName("FK_U_Address_U_User");

                    b.Navigation("City");

                    b.Navigation("Country");

                    b.Navigation("Div");

                    b.Navigation("Provice");

                    b.Navigation("User");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.UUser", b =>
                {
                    // Deleting a role deletes every user whose UserType points at it and, through
                    // the next block, their detail rows. A user who still has addresses blocks
                    // that delete, since addresses do not cascade from users.
                    b.HasOne("BookingApp.Data.Entities.SRole", "UserTypeNavigation")
                        .WithMany("UUsers")
                        .HasForeignKey("UserType")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_U_User_S_Role");

                    b.Navigation("UserTypeNavigation");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.UUserDetail", b =>
                {
                    // The user is the principal here, so the detail row is the side that must
                    // already have a matching user_id when it is inserted.
                    b.HasOne("BookingApp.Data.Entities.UUser", "Merchant")
                        .WithOne("UUserDetail")
                        .HasForeignKey("BookingApp.Data.Entities.UUserDetail", "MerchantId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_U_UserDetails_U_User");

                    b.Navigation("Merchant");
                });

            // Principal-side navigations. RRoomBed and RRoomCapacity are single references because
            // their relationships are one-to-one; the other two are collections.
            modelBuilder.Entity("BookingApp.Data.Entities.RRoom", b =>
                {
                    b.Navigation("RRoomBed");

                    b.Navigation("RRoomCapacity");

                    b.Navigation("RRoomFacilities");

                    b.Navigation("RRoomNearbyPlaces");
                });

            // Each name here must match the one given to WithMany or WithOne above, since
            // Navigation only configures a navigation that already exists.
            modelBuilder.Entity("BookingApp.Data.Entities.SCity", b =>
                {
                    b.Navigation("UAddresses");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.SCommonFacility", b =>
                {
                    b.Navigation("RRoomFacilities");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.SCountry", b =>
                {
                    b.Navigation("SProvinces");

                    b.Navigation("UAddresses");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.SDivision", b =>
                {
                    b.Navigation("SCities");

                    b.Navigation("UAddresses");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.SFacilityCat", b =>
                {
                    b.Navigation("RRoomFacilities");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.SProvince", b =>
                {
                    b.Navigation("SDivisions");

                    b.Navigation("UAddresses");
                });

            modelBuilder.Entity("BookingApp.Data.Entities.SRole", b =>
                {
                    b.Navigation("UUsers");
                });

            // UAddresses is a collection from the WithMany on addresses, while UUserDetail is a
            // single reference from the one-to-one with the detail row.
            modelBuilder.Entity("BookingApp.Data.Entities.UUser", b =>
                {
                    b.Navigation("UAddresses");

                    b.Navigation("UUserDetail");
                });
#pragma warning restore 612, 618
        }
    }
}
