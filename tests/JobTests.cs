/*
 * Runs each business operation against the database and reads the result back through the
 * managers. Keep tests change and delete rows, LookUp tests read them, and LogIn checks the
 * password check. Every test starts from rows made by the Database helpers under fresh random
 * names, so it can pick out its own rows from lists that also hold other tests' rows. Within a
 * test the steps are ordered: each read checks the writes before it, and each delete is confirmed
 * by a lookup that then returns null, false or 0.
 */
using System;
using System.Linq;
using MyHotel.BLL;
using MyHotel.Models;
using Xunit;

namespace MyHotel.Tests
{
    /// <summary>
    /// 每项业务一个测试：写入后从数据库读回
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void KeepGuestCategories()
        {
            GuestCategory category = Database.AddGuestCategory();
            Assert.True(GuestCategoryManager.IsExistByUserName(category.CategoryName));
            category.CategoryName = Database.Unique("改名");
            Assert.True(GuestCategoryManager.ModifyGuestCategoryByCategoryID(category));
            // Reading back by ID shows the update matched the row by CategoryID and stored the new
            // name.
            Assert.Equal(category.CategoryName, GuestCategoryManager.GetGuestCategoryByCategoryID(category.CategoryID).CategoryName);
            Assert.True(GuestCategoryManager.DeleteGuestCategoryByCategoryID(category.CategoryID));
            // The renamed category must be gone, which shows the delete hit the row that was
            // renamed.
            Assert.False(GuestCategoryManager.IsExistByUserName(category.CategoryName));
            category = Database.AddGuestCategory();
            Assert.True(GuestCategoryManager.DeleteGuestCategoryByCategoryName(category.CategoryName));
            // The name-based delete must remove the row with this ID, so the ID lookup returns
            // null.
            Assert.Null(GuestCategoryManager.GetGuestCategoryByCategoryID(category.CategoryID));
        }

        [Fact]
        public void LookUpGuestCategories()
        {
            GuestCategory category = Database.AddGuestCategory();
            // The list also holds other tests' rows, so only one entry is required to match both
            // ID and name.
            Assert.Contains(GuestCategoryManager.GetAllGuestCategory(), c => c.CategoryID == category.CategoryID && c.CategoryName == category.CategoryName);
            Assert.Equal(category.CategoryName, GuestCategoryManager.GetGuestCategoryByCategoryID(category.CategoryID).CategoryName);
        }

        [Fact]
        public void KeepGuests()
        {
            Guest guest = Database.AddGuest();
            guest.Name = Database.Unique("改名");
            guest.Mobile = "13900000000";
            // The guest moves to a newly added room, so the read-back room ID shows that
            // ModifyGuest stores the room reference.
            guest.RoomID = Database.AddRoom(Database.AddRoomType());
            guest.LeaveTime = new DateTime(2026, 12, 15, 11, 45, 30);
            Assert.True(GuestManager.ModifyGuest(guest));
            Guest read = GuestManager.GetGuestByGuestID(guest.GuestID);
            Assert.Equal(guest.Name, read.Name);
            Assert.Equal(guest.Mobile, read.Mobile);
            Assert.Equal(guest.RoomID.RoomID, read.RoomID.RoomID);
            Assert.Equal(guest.LeaveTime, read.LeaveTime);
            Assert.True(GuestManager.DeleteGuestByGuestID(guest.GuestID));
            Assert.Null(GuestManager.GetGuestByGuestID(guest.GuestID));
        }

        [Fact]
        public void LookUpGuests()
        {
            Guest guest = Database.AddGuest();
            Guest read = GuestManager.GetGuestByGuestID(guest.GuestID);
            Assert.Equal(guest.Name, read.Name);
            Assert.Equal(guest.Sex, read.Sex);
            Assert.Equal(guest.Mobile, read.Mobile);
            Assert.Equal(guest.ArriveTime, read.ArriveTime);
            Assert.Equal(guest.LeaveTime, read.LeaveTime);
            Assert.Equal(guest.CategoryID.CategoryID, read.CategoryID.CategoryID);
            // The read-back guest carries its category name too, not only the category ID.
            Assert.Equal(guest.CategoryID.CategoryName, read.CategoryID.CategoryName);
            Assert.Equal(guest.RoomID.RoomID, read.RoomID.RoomID);
            // GetAllGuest is expected to fill the same nested category and room values as the
            // single lookup.
            Assert.Contains(GuestManager.GetAllGuest(), g => g.GuestID == guest.GuestID && g.CategoryID.CategoryName == guest.CategoryID.CategoryName && g.RoomID.RoomID == guest.RoomID.RoomID);
        }

        [Fact]
        public void KeepHotelUsers()
        {
            HotelUser user = Database.AddHotelUser();
            Assert.True(HotelUserManager.IsExistByUserName(user));
            user.UserName = Database.Unique("改名");
            user.Password = "abc";
            Assert.True(HotelUserManager.ModifyHotelUser(user));
            HotelUser login = new HotelUser { UserName = user.UserName, Password = "abc" };
            Assert.True(HotelUserManager.CheckHotelUser(ref login));
            // Logging in with "abc" succeeds while the stored password is not "abc", so the
            // password is kept in a different form from the one written.
            Assert.NotEqual("abc", HotelUserManager.GetUserById(user.UserID).Password);
            Assert.True(HotelUserManager.ModifyUsersPassword(user.UserID, "xyz"));
            string name = Database.Unique("新名");
            Assert.True(HotelUserManager.ModifyUserName(user.UserID, name));
            HotelUser read = HotelUserManager.GetUserById(user.UserID);
            Assert.Equal(name, read.UserName);
            Assert.NotEqual("xyz", read.Password);
            login = new HotelUser { UserName = name, Password = "xyz" };
            // This last login needs both the new name and the new password, so it fails if either
            // single-field update undid the other.
            Assert.True(HotelUserManager.CheckHotelUser(ref login));
            Assert.True(HotelUserManager.DeleteUserByUserID(user.UserID));
            Assert.Null(HotelUserManager.GetUserById(user.UserID));
            user = Database.AddHotelUser();
            Assert.True(HotelUserManager.DeleteUserByUserName(user.UserName));
            Assert.False(HotelUserManager.IsExistByUserName(user));
        }

        [Fact]
        public void LookUpHotelUsers()
        {
            HotelUser user = Database.AddHotelUser();
            // The matching entry's stored password must differ from the plain "123456" the helper
            // wrote.
            Assert.Contains(HotelUserManager.GetAllHotelUser(), u => u.UserID == user.UserID && u.UserName == user.UserName && u.Password != user.Password);
            HotelUser read = HotelUserManager.GetUserById(user.UserID);
            Assert.Equal(user.UserName, read.UserName);
            Assert.NotEqual(user.Password, read.Password);
        }

        [Fact]
        public void LogIn()
        {
            HotelUser user = Database.AddHotelUser();
            HotelUser login = new HotelUser { UserName = user.UserName, Password = user.Password };
            // The login object starts with no UserID. After success, the ref variable holds the
            // matching user, so its UserID and name can be compared.
            Assert.True(HotelUserManager.CheckHotelUser(ref login));
            Assert.Equal(user.UserID, login.UserID);
            Assert.Equal(user.UserName, login.UserName);
        }

        [Fact]
        public void KeepRoomTypes()
        {
            RoomType roomType = Database.AddRoomType();
            roomType.TypeName = Database.Unique("改名");
            roomType.TypePrice = 399.99m;
            roomType.AddBedPrice = 80m;
            roomType.IsAddBed = "是";
            roomType.Remark = "海景";
            Assert.True(RoomTypeManager.ModifyRoomType(roomType));
            // This runs after ModifyRoomType set IsAddBed to "是". The read-back "否" shows that the
            // later single-field call wins, while the other fields keep the values from the full
            // update.
            Assert.True(RoomTypeManager.ModifyRoomTypeIsAddBed(roomType.TypeID, "否"));
            RoomType read = RoomTypeManager.GetRoomTypeByTypeID(roomType.TypeID);
            Assert.Equal(roomType.TypeName, read.TypeName);
            Assert.Equal(399.99m, read.TypePrice);
            Assert.Equal(80m, read.AddBedPrice);
            Assert.Equal("否", read.IsAddBed);
            Assert.Equal("海景", read.Remark);
            Assert.True(RoomTypeManager.DeleteRoomTypeByTypeID(roomType.TypeID));
            Assert.Null(RoomTypeManager.GetRoomTypeByTypeID(roomType.TypeID));
            roomType = Database.AddRoomType();
            Assert.True(RoomTypeManager.DeleteRoomTypeByTypeName(roomType.TypeName));
            // A deleted name looks up as 0, the same result as a name that was never added.
            Assert.Equal(0, RoomTypeManager.GetTypeIdByTypeName(roomType.TypeName));
        }

        [Fact]
        public void LookUpRoomTypes()
        {
            RoomType roomType = Database.AddRoomType();
            // A nonzero ID shows that the name lookup inside AddRoomType found the new row.
            Assert.NotEqual(0, roomType.TypeID);
            RoomType read = RoomTypeManager.GetRoomTypeByTypeID(roomType.TypeID);
            Assert.Equal(roomType.TypeName, read.TypeName);
            // These literals match the values Database.AddRoomType writes, because the object it
            // returns holds only the ID and name.
            Assert.Equal(288.5m, read.TypePrice);
            Assert.Equal(50.25m, read.AddBedPrice);
            Assert.Equal("是", read.IsAddBed);
            Assert.Equal("含早餐", read.Remark);
            // GetTypeNameByTypeId returns a RoomType, so the name is read from its TypeName.
            Assert.Equal(roomType.TypeName, RoomTypeManager.GetTypeNameByTypeId(roomType.TypeID).TypeName);
            Assert.Contains(RoomTypeManager.GetAllRoomType(), t => t.TypeID == roomType.TypeID && t.TypePrice == 288.5m);
        }

        [Fact]
        public void KeepRooms()
        {
            Room room = Database.AddRoom(Database.AddRoomType());
            room.TypeID = Database.AddRoomType();
            room.BedNumber = 3;
            room.Description = "朝北";
            room.State = "维修";
            room.GuestNumber = 2;
            Assert.True(RoomManager.ModifyRoom(room));
            // This follows ModifyRoom, which set the state to "维修"; the read-back "入住" shows the
            // later state change wins.
            Assert.True(RoomManager.ModifyRoomState(room.RoomID, "入住"));
            Room read = RoomManager.GetRoomByRoomId(room.RoomID);
            Assert.Equal(room.TypeID.TypeID, read.TypeID.TypeID);
            Assert.Equal(3, read.BedNumber);
            Assert.Equal("朝北", read.Description);
            Assert.Equal("入住", read.State);
            Assert.Equal(2, read.GuestNumber);
            Assert.True(RoomManager.DeleteRoomByRoomID(room));
            Assert.Null(RoomManager.GetRoomByRoomId(room.RoomID));
        }

        [Fact]
        public void LookUpRooms()
        {
            RoomType roomType = Database.AddRoomType();
            Room first = Database.AddRoom(roomType);
            Room second = Database.AddRoom(roomType);
            Assert.NotEqual(0, first.RoomID);
            Room read = RoomManager.GetRoomByRoomId(first.RoomID);
            Assert.Equal(first.Number, read.Number);
            Assert.Equal(roomType.TypeName, read.TypeID.TypeName);
            Assert.Equal("空闲", read.State);
            // The fresh room type holds only these two rooms. Assert.Equal compares the sequences
            // in order, so the rooms must come back first, then second.
            Assert.Equal(new[] { first.RoomID, second.RoomID }, RoomManager.GetAllRoomByTypeID(roomType.TypeID).Select(r => r.RoomID));
            // GetRoom lists rooms of every type, so the second room must appear with its number.
            Assert.Contains(RoomManager.GetRoom(), r => r.RoomID == second.RoomID && r.Number == second.Number);
        }
    }
}
