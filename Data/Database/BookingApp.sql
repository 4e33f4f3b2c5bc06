-- BookingApp schema for MariaDB, standing in for the SQL Server database of the migrations.
-- Table and column names follow the migration snapshot: snake_case of the entity properties.
-- Loaded into an empty database by setup.sh.

-- Lookups and places --------------------------------------------------------------------------

CREATE TABLE S_Role (
    role_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    role_name VARCHAR(500) NOT NULL
);

CREATE TABLE S_Country (
    country_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(255) NOT NULL,
    flag TEXT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE S_Province (
    province_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(50) NOT NULL,
    country_id INT NOT NULL,
    CONSTRAINT FK_U_Province_U_Country FOREIGN KEY (country_id) REFERENCES S_Country (country_id) ON DELETE CASCADE
);

CREATE TABLE S_Division (
    div_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(50) NOT NULL,
    province_id INT NOT NULL,
    CONSTRAINT FK_U_Division_U_Province FOREIGN KEY (province_id) REFERENCES S_Province (province_id) ON DELETE CASCADE
);

CREATE TABLE S_City (
    city_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    division_id INT NOT NULL,
    city_name VARCHAR(500) NOT NULL,
    CONSTRAINT FK_U_City_U_Division FOREIGN KEY (division_id) REFERENCES S_Division (div_id) ON DELETE CASCADE
);

CREATE TABLE S_BedTypes (
    bed_type_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    title TEXT NOT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE S_Business_Type (
    business_type_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    business_type TEXT NOT NULL,
    business_details TEXT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1,
    is_deleted TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE S_RoomType (
    room_type_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    room_type VARCHAR(4000) NOT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1,
    is_deleted TINYINT(1) NOT NULL DEFAULT 0,
    icon TEXT NULL
);

CREATE TABLE S_FacilityCat (
    facility_type_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    facility_type TEXT NOT NULL,
    type_icon TEXT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE S_Common_facilities (
    fac_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    facility TEXT NOT NULL,
    icon TEXT NULL,
    cat_id INT NULL
);

CREATE TABLE S_TripBookingType (
    booking_type_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    booking_type VARCHAR(100) NOT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE S_TripCategory (
    category_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    category VARCHAR(100) NOT NULL,
    icon TEXT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE S_TripFacility (
    facility_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    facility VARCHAR(100) NOT NULL,
    icon TEXT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1
);

-- Users ---------------------------------------------------------------------------------------

CREATE TABLE U_User (
    user_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name TEXT NOT NULL,
    is_email_verified TINYINT(1) NULL,
    last_email_verified_at DATETIME NULL,
    email VARCHAR(50) NULL,
    country_code VARCHAR(50) NOT NULL,
    mobile VARCHAR(50) NOT NULL,
    is_mobile_verified TINYINT(1) NOT NULL DEFAULT 0,
    last_mobile_ver_at DATETIME NULL,
    password VARCHAR(255) NOT NULL,
    user_type INT NOT NULL,
    logo TEXT NULL,
    gender VARCHAR(50) NULL,
    dob DATETIME NULL,
    country INT NULL,
    province INT NULL,
    division INT NULL,
    city INT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1,
    is_deactivated TINYINT(1) NOT NULL DEFAULT 0,
    is_deleted TINYINT(1) NOT NULL DEFAULT 0,
    created_at DATETIME NOT NULL,
    modified_at DATETIME NOT NULL,
    last_act_at DATETIME NULL,
    fcm_token TEXT NULL,
    created_by INT NOT NULL DEFAULT 0,
    room_booking_percentage INT NOT NULL DEFAULT 0,
    parent_id INT NOT NULL DEFAULT 0,
    INDEX IX_U_User_user_type (user_type),
    CONSTRAINT FK_U_User_S_Role FOREIGN KEY (user_type) REFERENCES S_Role (role_id) ON DELETE CASCADE
);

CREATE TABLE U_UserDetails (
    merchant_id INT NOT NULL PRIMARY KEY,
    bussiness_name TEXT NULL,
    bussiness_type TEXT NULL,
    bussiness_detail TEXT NULL,
    is_verfied TINYINT(1) NULL,
    verified_by INT NULL,
    verfied_doc TEXT NULL,
    v_doc_type TEXT NULL,
    v_dtm DATETIME NULL,
    website VARCHAR(500) NULL,
    facebook VARCHAR(500) NULL,
    instagram VARCHAR(500) NULL,
    whatsapp VARCHAR(50) NULL,
    modified_date DATETIME NULL,
    is_prof_comp TINYINT(1) NOT NULL DEFAULT 0,
    CONSTRAINT FK_U_UserDetails_U_User FOREIGN KEY (merchant_id) REFERENCES U_User (user_id) ON DELETE CASCADE
);

CREATE TABLE U_Address (
    address_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    user_id INT NOT NULL,
    country_id INT NOT NULL,
    provice_id INT NOT NULL,
    div_id INT NOT NULL,
    city_id INT NOT NULL,
    zip_code CHAR(10) NULL,
    nearest_landmark VARCHAR(500) NULL,
    lat DECIMAL(9, 6) NULL,
    lng DECIMAL(9, 6) NULL,
    address_title VARCHAR(100) NOT NULL,
    adress_detail TEXT NOT NULL,
    created_at DATETIME NOT NULL,
    modified_at DATETIME NOT NULL,
    CONSTRAINT FK_U_Address_U_User FOREIGN KEY (user_id) REFERENCES U_User (user_id),
    CONSTRAINT FK_U_Address_U_Country FOREIGN KEY (country_id) REFERENCES S_Country (country_id) ON DELETE CASCADE,
    CONSTRAINT FK_U_Address_U_Province FOREIGN KEY (provice_id) REFERENCES S_Province (province_id),
    CONSTRAINT FK_U_Address_U_Division FOREIGN KEY (div_id) REFERENCES S_Division (div_id),
    CONSTRAINT FK_U_Address_U_City FOREIGN KEY (city_id) REFERENCES S_City (city_id)
);

CREATE TABLE U_MerchantGallery (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    user_id INT NOT NULL,
    file_type VARCHAR(50) NOT NULL,
    filepath TEXT NOT NULL,
    caption TEXT NULL,
    thumbnail TEXT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1,
    CONSTRAINT FK_U_MerchantGallery_U_User FOREIGN KEY (user_id) REFERENCES U_User (user_id) ON DELETE CASCADE
);

-- Rooms ---------------------------------------------------------------------------------------

CREATE TABLE R_Room (
    room_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    room_type TEXT NOT NULL,
    room_description TEXT NOT NULL,
    room_size INT NOT NULL,
    room_address INT NOT NULL,
    check_in VARCHAR(50) NOT NULL,
    check_out VARCHAR(50) NOT NULL,
    cancel_policy TEXT NOT NULL,
    required_doc TEXT NOT NULL,
    age_restriction TEXT NOT NULL,
    pets_allowed TINYINT(1) NOT NULL,
    smoking_allowed TINYINT(1) NOT NULL,
    party_allowed TINYINT(1) NOT NULL,
    is_active TINYINT(1) NOT NULL,
    is_verified TINYINT(1) NOT NULL,
    is_deleted TINYINT(1) NOT NULL,
    created_at DATETIME NOT NULL,
    modified_at DATETIME NOT NULL,
    created_by INT NOT NULL,
    franchise INT NOT NULL,
    price_per_night DECIMAL(18, 2) NOT NULL,
    owner_id INT NOT NULL,
    INDEX IX_R_Room_owner_id (owner_id),
    CONSTRAINT FK_R_Room_U_User FOREIGN KEY (owner_id) REFERENCES U_User (user_id) ON DELETE CASCADE
);

CREATE TABLE R_RoomBed (
    room_id INT NOT NULL PRIMARY KEY,
    double_bed INT NOT NULL,
    single_bed INT NOT NULL,
    extra_bed TINYINT(1) NOT NULL,
    baby_cot TINYINT(1) NOT NULL,
    washroom INT NOT NULL,
    bed_type TEXT NOT NULL,
    CONSTRAINT FK_R_RoomBed_R_Room FOREIGN KEY (room_id) REFERENCES R_Room (room_id) ON DELETE CASCADE
);

CREATE TABLE R_RoomCapacity (
    room_id INT NOT NULL PRIMARY KEY,
    adult INT NOT NULL,
    children INT NOT NULL,
    infant INT NOT NULL,
    CONSTRAINT FK_R_RoomCapacity_R_Room FOREIGN KEY (room_id) REFERENCES R_Room (room_id) ON DELETE CASCADE
);

CREATE TABLE R_Room_facilities (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    room_id INT NOT NULL,
    cat_id INT NOT NULL,
    facility_id INT NOT NULL,
    additional_charges TINYINT(1) NOT NULL,
    CONSTRAINT FK_R_Room_facilities_R_Room FOREIGN KEY (room_id) REFERENCES R_Room (room_id) ON DELETE CASCADE,
    CONSTRAINT FK_R_Room_facilities_S_FacilityCat FOREIGN KEY (cat_id) REFERENCES S_FacilityCat (facility_type_id) ON DELETE CASCADE,
    CONSTRAINT FK_R_Room_facilities_S_Common_facilities FOREIGN KEY (facility_id) REFERENCES S_Common_facilities (fac_id) ON DELETE CASCADE
);

CREATE TABLE R_RoomNearbyPlaces (
    neary_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    room_id INT NOT NULL,
    place_name VARCHAR(50) NOT NULL,
    distance DECIMAL(18, 2) NOT NULL,
    CONSTRAINT FK_R_RoomNearbyPlaces_R_Room FOREIGN KEY (room_id) REFERENCES R_Room (room_id) ON DELETE CASCADE
);

CREATE TABLE R_RoomGallery (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    room_id INT NOT NULL,
    file_type VARCHAR(50) NOT NULL,
    filepath TEXT NOT NULL,
    caption TEXT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1,
    CONSTRAINT FK_R_RoomGallery_R_Room FOREIGN KEY (room_id) REFERENCES R_Room (room_id) ON DELETE CASCADE
);

-- Vehicles ------------------------------------------------------------------------------------

CREATE TABLE V_Vehicle (
    vehicle_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    title TEXT NULL,
    make VARCHAR(100) NULL,
    model VARCHAR(100) NULL,
    vehicle_type VARCHAR(100) NULL,
    year INT NOT NULL,
    seats INT NOT NULL,
    price_per_day DECIMAL(18, 2) NOT NULL,
    description TEXT NULL,
    owner_id INT NOT NULL,
    franchise INT NOT NULL,
    created_by INT NOT NULL,
    is_active TINYINT(1) NOT NULL,
    is_verified TINYINT(1) NOT NULL,
    is_deleted TINYINT(1) NOT NULL,
    created_at DATETIME NOT NULL,
    modified_at DATETIME NOT NULL,
    INDEX IX_V_Vehicle_owner_id (owner_id),
    CONSTRAINT FK_V_Vehicle_U_User FOREIGN KEY (owner_id) REFERENCES U_User (user_id) ON DELETE CASCADE,
    CONSTRAINT FK_V_Vehicle_U_User_created_by FOREIGN KEY (created_by) REFERENCES U_User (user_id) ON DELETE CASCADE
);

CREATE TABLE V_VehicleCity (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    vehicle_id INT NOT NULL,
    city_id INT NOT NULL,
    CONSTRAINT FK_V_VehicleCity_V_Vehicle FOREIGN KEY (vehicle_id) REFERENCES V_Vehicle (vehicle_id) ON DELETE CASCADE,
    CONSTRAINT FK_V_VehicleCity_S_City FOREIGN KEY (city_id) REFERENCES S_City (city_id) ON DELETE CASCADE
);

CREATE TABLE V_Vehicle_facilities (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    vehicle_id INT NOT NULL,
    cat_id INT NOT NULL,
    facility_id INT NOT NULL,
    CONSTRAINT FK_V_Vehicle_facilities_V_Vehicle FOREIGN KEY (vehicle_id) REFERENCES V_Vehicle (vehicle_id) ON DELETE CASCADE,
    CONSTRAINT FK_V_Vehicle_facilities_S_FacilityCat FOREIGN KEY (cat_id) REFERENCES S_FacilityCat (facility_type_id) ON DELETE CASCADE,
    CONSTRAINT FK_V_Vehicle_facilities_S_Common_facilities FOREIGN KEY (facility_id) REFERENCES S_Common_facilities (fac_id) ON DELETE CASCADE
);

CREATE TABLE V_VehicleGallery (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    vehicle_id INT NOT NULL,
    file_type VARCHAR(50) NOT NULL,
    filepath TEXT NOT NULL,
    caption TEXT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1,
    CONSTRAINT FK_V_VehicleGallery_V_Vehicle FOREIGN KEY (vehicle_id) REFERENCES V_Vehicle (vehicle_id) ON DELETE CASCADE
);

CREATE TABLE V_VehicleInspection (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    vehicle_id INT NOT NULL,
    inspection_date DATETIME NOT NULL,
    title TEXT NULL,
    remarks TEXT NULL,
    CONSTRAINT FK_V_VehicleInspection_V_Vehicle FOREIGN KEY (vehicle_id) REFERENCES V_Vehicle (vehicle_id) ON DELETE CASCADE
);

CREATE TABLE V_VehicleInspectionImage (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    vehicle_id INT NOT NULL,
    file_type VARCHAR(50) NOT NULL,
    filepath TEXT NOT NULL,
    caption TEXT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1,
    CONSTRAINT FK_V_VehicleInspectionImage_V_Vehicle FOREIGN KEY (vehicle_id) REFERENCES V_Vehicle (vehicle_id) ON DELETE CASCADE
);

-- Trips ---------------------------------------------------------------------------------------

CREATE TABLE T_Trip (
    trip_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    title VARCHAR(500) NOT NULL,
    description TEXT NULL,
    category_id INT NOT NULL,
    booking_type_id INT NOT NULL,
    city_id INT NOT NULL,
    no_of_days INT NOT NULL,
    price_per_person DECIMAL(18, 2) NOT NULL,
    owner_id INT NOT NULL,
    franchise INT NOT NULL,
    created_by INT NOT NULL,
    is_active TINYINT(1) NOT NULL,
    is_verified TINYINT(1) NOT NULL,
    is_deleted TINYINT(1) NOT NULL,
    created_at DATETIME NOT NULL,
    modified_at DATETIME NOT NULL,
    INDEX IX_T_Trip_owner_id (owner_id),
    INDEX IX_T_Trip_franchise (franchise),
    CONSTRAINT FK_T_Trip_U_User FOREIGN KEY (owner_id) REFERENCES U_User (user_id) ON DELETE CASCADE,
    CONSTRAINT FK_T_Trip_S_TripCategory FOREIGN KEY (category_id) REFERENCES S_TripCategory (category_id),
    CONSTRAINT FK_T_Trip_S_TripBookingType FOREIGN KEY (booking_type_id) REFERENCES S_TripBookingType (booking_type_id),
    CONSTRAINT FK_T_Trip_S_City FOREIGN KEY (city_id) REFERENCES S_City (city_id)
);

CREATE TABLE T_TripItineraryDay (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    trip_id INT NOT NULL,
    day_no INT NOT NULL,
    title VARCHAR(500) NULL,
    description TEXT NULL,
    CONSTRAINT FK_T_TripItineraryDay_T_Trip FOREIGN KEY (trip_id) REFERENCES T_Trip (trip_id) ON DELETE CASCADE
);

CREATE TABLE T_TripItineraryDayDetail (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    day_id INT NOT NULL,
    time VARCHAR(50) NULL,
    title VARCHAR(500) NULL,
    description TEXT NULL,
    CONSTRAINT FK_T_TripItineraryDayDetail_T_TripItineraryDay FOREIGN KEY (day_id) REFERENCES T_TripItineraryDay (id) ON DELETE CASCADE
);

CREATE TABLE T_TripFacility (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    trip_id INT NOT NULL,
    facility_id INT NOT NULL,
    CONSTRAINT FK_T_TripFacility_T_Trip FOREIGN KEY (trip_id) REFERENCES T_Trip (trip_id) ON DELETE CASCADE,
    CONSTRAINT FK_T_TripFacility_S_TripFacility FOREIGN KEY (facility_id) REFERENCES S_TripFacility (facility_id) ON DELETE CASCADE
);

CREATE TABLE T_TripGallery (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    trip_id INT NOT NULL,
    file_type VARCHAR(50) NOT NULL,
    filepath TEXT NOT NULL,
    caption TEXT NULL,
    is_active TINYINT(1) NOT NULL DEFAULT 1,
    CONSTRAINT FK_T_TripGallery_T_Trip FOREIGN KEY (trip_id) REFERENCES T_Trip (trip_id) ON DELETE CASCADE
);

-- Seed rows the lookups need ------------------------------------------------------------------

INSERT INTO S_Role (role_id, role_name) VALUES
    (1001, 'Admin'), (1002, 'Franchise'), (1003, 'Staff'), (1004, 'Merchant'), (1005, 'Customer');

INSERT INTO S_BedTypes (title, is_active) VALUES ('Single', 1), ('Double', 1), ('Queen', 1), ('King', 1);

INSERT INTO S_Business_Type (business_type, business_details, is_active, is_deleted) VALUES
    ('Hotel', 'Rooms in a hotel', 1, 0),
    ('Guest House', 'Rooms in a guest house', 1, 0),
    ('Apartment', 'Whole apartments', 1, 0);

INSERT INTO S_RoomType (room_type, is_active, is_deleted, icon) VALUES
    ('Standard', 1, 0, NULL), ('Deluxe', 1, 0, NULL), ('Suite', 1, 0, NULL);

INSERT INTO S_FacilityCat (facility_type_id, facility_type, type_icon, is_active) VALUES
    (1, 'General', 'general', 1), (2, 'Bathroom', 'bath', 1), (3, 'Kitchen', 'kitchen', 1);

INSERT INTO S_Common_facilities (facility, icon, cat_id) VALUES
    ('Wi-Fi', 'wifi', 1), ('Parking', 'parking', 1), ('Air conditioning', 'ac', 1),
    ('Hot water', 'hot-water', 2), ('Towels', 'towels', 2),
    ('Refrigerator', 'fridge', 3), ('Microwave', 'microwave', 3);

INSERT INTO S_TripBookingType (booking_type, is_active) VALUES ('Per person', 1), ('Private group', 1);

INSERT INTO S_TripCategory (category, icon, is_active) VALUES
    ('Adventure', 'adventure', 1), ('Cultural', 'culture', 1), ('Family', 'family', 1);

INSERT INTO S_TripFacility (facility, icon, is_active) VALUES
    ('Transport', 'bus', 1), ('Meals', 'meal', 1), ('Guide', 'guide', 1), ('Accommodation', 'bed', 1);

-- Stored procedures ---------------------------------------------------------------------------
-- Parameters share names with some columns, so every column below is written with its table alias.

DELIMITER //

-- 1: users of UserType with is_active = IsActive; 3: the same, created by createdBy;
-- 4: merchants of the franchise createdBy; each page with TotalCount. 2: create a user.
CREATE PROCEDURE GetUsers(
    IN ActionType INT, IN UserType INT, IN IsActive TINYINT(1), IN pageNo INT, IN pageSize INT,
    IN createdBy INT, IN ParentId INT, IN name TEXT, IN email VARCHAR(50), IN country_code VARCHAR(50),
    IN mobile VARCHAR(50), IN password VARCHAR(255), IN country INT, IN province INT, IN division INT,
    IN city INT, IN roomBookingPercentage INT, IN businessName TEXT, IN businessType TEXT,
    IN businessDetail TEXT)
BEGIN
    DECLARE skipRows INT;
    SET pageSize = IF(IFNULL(pageSize, 0) < 1, 10, pageSize);
    SET skipRows = (GREATEST(IFNULL(pageNo, 1), 1) - 1) * pageSize;

    IF ActionType = 2 THEN
        IF EXISTS (SELECT 1 FROM U_User x WHERE x.email = email AND x.is_deleted = 0) THEN
            SELECT 0 AS Status, 'Email is already exist.Please try with different email.' AS Message;
        ELSE
            INSERT INTO U_User (name, email, country_code, mobile, password, user_type, country, province,
                division, city, is_email_verified, is_mobile_verified, is_active, is_deactivated, is_deleted,
                created_at, modified_at, created_by, room_booking_percentage, parent_id)
            VALUES (name, email, country_code, mobile, password, UserType, country, province,
                division, city, 0, 0, 1, 0, 0, NOW(), NOW(), IFNULL(createdBy, 0),
                IFNULL(roomBookingPercentage, 0), IFNULL(ParentId, 0));
            INSERT INTO U_UserDetails (merchant_id, bussiness_name, bussiness_type, bussiness_detail, is_prof_comp)
            VALUES (LAST_INSERT_ID(), businessName, businessType, businessDetail, 0);
            SELECT 1 AS Status, 'User created successfully' AS Message;
        END IF;
    ELSEIF ActionType = 4 THEN
        SELECT u.*, d.*, COUNT(*) OVER () AS TotalCount,
            (SELECT COUNT(*) FROM R_Room r WHERE r.owner_id = u.user_id AND r.is_deleted = 0) AS TotalRooms,
            (SELECT c.name FROM U_User c WHERE c.user_id = u.created_by) AS CreatedByName
        FROM U_User u LEFT JOIN U_UserDetails d ON d.merchant_id = u.user_id
        WHERE u.user_type = 1004 AND u.parent_id = createdBy AND u.is_active = IsActive AND u.is_deleted = 0
        ORDER BY u.user_id DESC LIMIT skipRows, pageSize;
    ELSE
        SELECT u.*, d.*, COUNT(*) OVER () AS TotalCount
        FROM U_User u LEFT JOIN U_UserDetails d ON d.merchant_id = u.user_id
        WHERE u.user_type = UserType AND u.is_active = IsActive AND u.is_deleted = 0
            AND (ActionType <> 3 OR u.created_by = createdBy)
        ORDER BY u.user_id DESC LIMIT skipRows, pageSize;
    END IF;
END //

CREATE PROCEDURE GetUserById(IN ActionType INT, IN UserId INT)
BEGIN
    SELECT u.*, d.*, c.name AS CountryName, p.name AS ProvinceName, dv.name AS DivName, ct.city_name AS CityName
    FROM U_User u
    LEFT JOIN U_UserDetails d ON d.merchant_id = u.user_id
    LEFT JOIN S_Country c ON c.country_id = u.country
    LEFT JOIN S_Province p ON p.province_id = u.province
    LEFT JOIN S_Division dv ON dv.div_id = u.division
    LEFT JOIN S_City ct ON ct.city_id = u.city
    WHERE u.user_id = UserId;
END //

-- Every categorised common facility becomes a facility of the room.
CREATE PROCEDURE AddDefaultRoomAmenities(IN RoomId INT)
BEGIN
    INSERT INTO R_Room_facilities (room_id, cat_id, facility_id, additional_charges)
    SELECT RoomId, f.cat_id, f.fac_id, 0 FROM S_Common_facilities f WHERE f.cat_id IS NOT NULL;
END //

-- Per city, the number of listed stays (active, verified, not deleted rooms) whose address is there.
CREATE PROCEDURE GetCitiesWithUserCount()
BEGIN
    SELECT c.city_id AS CityId, c.division_id AS DivisionId, c.city_name AS CityName,
        (SELECT COUNT(*) FROM R_Room r JOIN U_Address a ON a.address_id = r.room_address
         WHERE a.city_id = c.city_id AND r.is_active = 1 AND r.is_verified = 1 AND r.is_deleted = 0) AS NoOfMerchants
    FROM S_City c
    ORDER BY NoOfMerchants DESC, c.city_name;
END //

-- The seven result sets of the stays in tmp_stays, in the order StayRepository reads them:
-- rooms, capacity, beds, facilities, gallery, nearby places, owners' addresses.
CREATE PROCEDURE SelectStays()
BEGIN
    SELECT r.room_id AS RoomId, r.room_type AS RoomType, r.room_description AS RoomDescription,
        r.room_size AS RoomSize, r.room_address AS RoomAddress, r.check_in AS CheckIn, r.check_out AS CheckOut,
        r.cancel_policy AS CancelPolicy, r.required_doc AS RequiredDoc, r.age_restriction AS AgeRestriction,
        r.pets_allowed AS PetsAllowed, r.smoking_allowed AS SmokingAllowed, r.party_allowed AS PartyAllowed,
        r.is_active AS IsActive, r.is_verified AS IsVerified, r.is_deleted AS IsDeleted,
        r.created_at AS CreatedAt, r.modified_at AS ModifiedAt, r.created_by AS CreatedBy,
        r.franchise AS Franchise, r.price_per_night AS PricePerNight, r.owner_id AS OwnerId, u.name AS OwnerName
    FROM tmp_stays t JOIN R_Room r ON r.room_id = t.room_id JOIN U_User u ON u.user_id = r.owner_id
    ORDER BY t.sort_order;

    SELECT c.room_id AS RoomId, c.adult AS Adult, c.children AS Children, c.infant AS Infant
    FROM tmp_stays t JOIN R_RoomCapacity c ON c.room_id = t.room_id;

    SELECT b.room_id AS RoomId, b.double_bed AS DoubleBed, b.single_bed AS SingleBed, b.extra_bed AS ExtraBed,
        b.baby_cot AS BabyCot, b.washroom AS Washroom, b.bed_type AS BedType
    FROM tmp_stays t JOIN R_RoomBed b ON b.room_id = t.room_id;

    SELECT f.room_id AS RoomId, f.id AS Id, f.cat_id AS CatId, c.facility_type AS CatType, c.type_icon AS CatIcon,
        cf.facility AS FacilityName, cf.icon AS FacilityIcon, f.additional_charges AS AdditionalCharges
    FROM tmp_stays t JOIN R_Room_facilities f ON f.room_id = t.room_id
    JOIN S_FacilityCat c ON c.facility_type_id = f.cat_id
    JOIN S_Common_facilities cf ON cf.fac_id = f.facility_id;

    SELECT g.room_id AS RoomId, g.id AS Id, g.file_type AS FileType, g.filepath AS Filepath, g.caption AS Caption
    FROM tmp_stays t JOIN R_RoomGallery g ON g.room_id = t.room_id;

    SELECT n.neary_id AS NearyId, n.room_id AS RoomId, n.place_name AS PlaceName, n.distance AS Distance
    FROM tmp_stays t JOIN R_RoomNearbyPlaces n ON n.room_id = t.room_id;

    SELECT a.address_id AS AddressId, a.user_id AS UserId, a.country_id AS CountryId, a.provice_id AS ProviceId,
        a.div_id AS DivId, a.city_id AS CityId, a.zip_code AS ZipCode, a.nearest_landmark AS NearestLandmark,
        a.lat AS Lat, a.lng AS Lng, a.address_title AS AddressTitle, a.adress_detail AS AdressDetail,
        a.created_at AS CreatedAt, a.modified_at AS ModifiedAt
    FROM U_Address a WHERE a.user_id IN (SELECT t.owner_id FROM tmp_stays t);

    DROP TEMPORARY TABLE tmp_stays;
END //

-- Listed stays (active, verified, not deleted), optionally one room, one city of the room's address,
-- or a word of the room type or description; newest first, one page into tmp_stays.
CREATE PROCEDURE FindStays(IN PageNo INT, IN PageSize INT, IN RoomId INT, IN CityId INT, IN Search TEXT)
BEGIN
    DECLARE skipRows INT;
    SET PageSize = IF(IFNULL(PageSize, 0) < 1, 10, PageSize);
    SET skipRows = (GREATEST(IFNULL(PageNo, 1), 1) - 1) * PageSize;
    DROP TEMPORARY TABLE IF EXISTS tmp_stays;
    CREATE TEMPORARY TABLE tmp_stays (room_id INT NOT NULL, owner_id INT NOT NULL, sort_order INT NOT NULL);
    INSERT INTO tmp_stays (room_id, owner_id, sort_order)
    SELECT r.room_id, r.owner_id, ROW_NUMBER() OVER (ORDER BY r.created_at DESC, r.room_id DESC)
    FROM R_Room r LEFT JOIN U_Address a ON a.address_id = r.room_address
    WHERE r.is_active = 1 AND r.is_verified = 1 AND r.is_deleted = 0
        AND (RoomId IS NULL OR r.room_id = RoomId)
        AND (CityId IS NULL OR a.city_id = CityId)
        AND (IFNULL(Search, '') = '' OR r.room_type LIKE CONCAT('%', Search, '%')
             OR r.room_description LIKE CONCAT('%', Search, '%'))
    ORDER BY r.created_at DESC, r.room_id DESC
    LIMIT skipRows, PageSize;
    CALL SelectStays();
END //

CREATE PROCEDURE GetFeaturedStays(IN PageNo INT, IN PageSize INT)
BEGIN
    CALL FindStays(PageNo, PageSize, NULL, NULL, NULL);
END //

CREATE PROCEDURE GetStays(IN PageNo INT, IN PageSize INT, IN CityId INT, IN Search TEXT)
BEGIN
    CALL FindStays(PageNo, PageSize, NULL, CityId, Search);
END //

CREATE PROCEDURE GetStayById(IN RoomId INT)
BEGIN
    CALL FindStays(1, 1, RoomId, NULL, NULL);
END //

DELIMITER ;
