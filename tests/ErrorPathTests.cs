/*
 * Checks how the managers report failure: a wrong password, lookups of absent rows, changes to
 * absent rows, and names that were never added. Absence is expected as null for single-row lookups
 * by ID, 0 for ID-by-name lookups, an empty sequence for lists, and false for boolean calls.
 */
using MyHotel.BLL;
using MyHotel.Models;
using Xunit;

namespace MyHotel.Tests
{
    /// <summary>
    /// 业务所依赖的失败分支
    /// </summary>
    public class ErrorPathTests
    {
        /// <summary>
        /// The tests rely on no row in any table having this ID; every assertion below depends on
        /// that.
        /// </summary>
        private const int MissingID = 987654;

        [Fact]
        public void WrongPasswordIsRefused()
        {
            HotelUser user = Database.AddHotelUser();
            HotelUser login = new HotelUser { UserName = user.UserName, Password = "wrong" };
            Assert.False(HotelUserManager.CheckHotelUser(ref login));
            // On failure CheckHotelUser also sets the caller's variable to null through ref, so
            // the login object cannot be used afterwards.
            Assert.Null(login);
        }

        [Fact]
        public void MissingRowsAreNotFound()
        {
            Assert.Null(GuestCategoryManager.GetGuestCategoryByCategoryID(MissingID));
            Assert.Null(GuestManager.GetGuestByGuestID(MissingID));
            Assert.Null(HotelUserManager.GetUserById(MissingID));
            Assert.Null(RoomTypeManager.GetRoomTypeByTypeID(MissingID));
            Assert.Null(RoomTypeManager.GetTypeNameByTypeId(MissingID));
            Assert.Equal(0, RoomTypeManager.GetTypeIdByTypeName(Database.Unique("无")));
            Assert.Null(RoomManager.GetRoomByRoomId(MissingID));
            Assert.Equal(0, RoomManager.GetRoomIdByRoomNo(Database.Unique("无")));
            // An empty sequence is expected here, not null.
            Assert.Empty(RoomManager.GetAllRoomByTypeID(MissingID));
        }

        [Fact]
        public void MissingRowsAreNotChanged()
        {
            string name = Database.Unique("无");
            Assert.False(GuestCategoryManager.ModifyGuestCategoryByCategoryID(new GuestCategory { CategoryID = MissingID, CategoryName = name }));
            Assert.False(GuestCategoryManager.DeleteGuestCategoryByCategoryID(MissingID));
            Assert.False(GuestCategoryManager.DeleteGuestCategoryByCategoryName(name));
            // A real guest is built first so the object carries a valid category and room. Only
            // the ID is swapped, which leaves the missing row as the sole reason for false.
            Guest guest = Database.AddGuest();
            guest.GuestID = MissingID;
            Assert.False(GuestManager.ModifyGuest(guest));
            Assert.False(GuestManager.DeleteGuestByGuestID(MissingID));
            Assert.False(HotelUserManager.ModifyHotelUser(new HotelUser { UserID = MissingID, UserName = name, Password = name }));
            Assert.False(HotelUserManager.ModifyUsersPassword(MissingID, name));
            Assert.False(HotelUserManager.ModifyUserName(MissingID, name));
            Assert.False(HotelUserManager.DeleteUserByUserID(MissingID));
            Assert.False(HotelUserManager.DeleteUserByUserName(name));
            Assert.False(RoomTypeManager.ModifyRoomType(new RoomType { TypeID = MissingID, TypeName = name, IsAddBed = "否", Remark = name }));
            Assert.False(RoomTypeManager.ModifyRoomTypeIsAddBed(MissingID, "否"));
            Assert.False(RoomTypeManager.DeleteRoomTypeByTypeID(MissingID));
            Assert.False(RoomTypeManager.DeleteRoomTypeByTypeName(name));
            Room room = Database.AddRoom(Database.AddRoomType());
            room.RoomID = MissingID;
            room.Description = name;
            room.State = name;
            Assert.False(RoomManager.ModifyRoom(room));
            Assert.False(RoomManager.ModifyRoomState(MissingID, name));
            // DeleteRoomByRoomID takes the whole Room, whose RoomID is now MissingID.
            Assert.False(RoomManager.DeleteRoomByRoomID(room));
        }

        [Fact]
        public void NewNamesDoNotExist()
        {
            Assert.False(GuestCategoryManager.IsExistByUserName(Database.Unique("无")));
            // The HotelUser version takes a whole user, while the category version takes a name
            // string.
            Assert.False(HotelUserManager.IsExistByUserName(new HotelUser { UserName = Database.Unique("无") }));
        }
    }
}
