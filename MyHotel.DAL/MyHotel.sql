-- MyHotel 数据库: 表与视图
CREATE TABLE RoomType
(
    TypeID int IDENTITY(1,1) PRIMARY KEY,
    TypeName nvarchar(50) NOT NULL,
    TypePrice money NOT NULL,
    AddBedPrice money NOT NULL,
    IsAddBed nvarchar(10) NOT NULL,
    Remark nvarchar(200) NOT NULL
)
GO
CREATE TABLE Room
(
    RoomID int IDENTITY(1,1) PRIMARY KEY,
    Number nvarchar(20) NOT NULL,
    TypeID int NOT NULL,
    BedNumber int NOT NULL,
    Description nvarchar(200) NOT NULL,
    State nvarchar(20) NOT NULL,
    GuestNumber int NOT NULL
)
GO
CREATE TABLE GuestCategory
(
    CategoryID int IDENTITY(1,1) PRIMARY KEY,
    CategoryName nvarchar(50) NOT NULL
)
GO
CREATE TABLE Guest
(
    GuestID int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(50) NOT NULL,
    CategoryID int NOT NULL,
    Sex nvarchar(10) NOT NULL,
    Mobile nvarchar(20) NOT NULL,
    RoomID int NOT NULL,
    ArriveTime datetime NOT NULL,
    LeaveTime datetime NOT NULL
)
GO
CREATE TABLE HotelUser
(
    UserID int IDENTITY(1,1) PRIMARY KEY,
    UserName nvarchar(50) NOT NULL,
    Password nvarchar(64) NOT NULL
)
GO
CREATE VIEW vw_Room_RoomType
AS
SELECT Room.*, RoomType.TypeID AS Tid, RoomType.TypeName AS Tname
FROM Room INNER JOIN RoomType ON Room.TypeID = RoomType.TypeID
GO
CREATE VIEW vw_Guest_GuestCategory_Room
AS
SELECT Guest.*, GuestCategory.CategoryID AS Cid, GuestCategory.CategoryName AS Cname, Room.RoomID AS Rid
FROM Guest INNER JOIN GuestCategory ON Guest.CategoryID = GuestCategory.CategoryID
INNER JOIN Room ON Guest.RoomID = Room.RoomID
GO
