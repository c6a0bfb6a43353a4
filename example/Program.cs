/*
 * Runs a sample session against the business layer. It adds a room type, two rooms of that type, a
 * guest category, a guest in room 101 and a hotel user. It then tries two logins and prints the
 * rooms, guests and users. The steps must run in this order, because later ones look up IDs that
 * earlier inserts created.
 */
using System;
using MyHotel.BLL;
using MyHotel.Models;

namespace MyHotel.Example
{
    /// <summary>
    /// 示例：像前台一样调用业务层
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            //房型和两间该房型的客房
            RoomTypeManager.AddRoomType(new RoomType { TypeName = "标准间", TypePrice = 288.5m, AddBedPrice = 50m, IsAddBed = "是", Remark = "含早餐" });
            // Only TypeID is filled in. The type is found again by the name just added, so that
            // name must match the one given to AddRoomType.
            RoomType roomType = new RoomType { TypeID = RoomTypeManager.GetTypeIdByTypeName("标准间") };
            RoomManager.AddRoom(new Room { Number = "101", TypeID = roomType, BedNumber = 2, Description = "朝南", State = "空闲", GuestNumber = 0 });
            RoomManager.AddRoom(new Room { Number = "102", TypeID = roomType, BedNumber = 2, Description = "朝北", State = "空闲", GuestNumber = 0 });
            //客户类别和住在101的客户
            GuestCategoryManager.AddGuestCategory(new GuestCategory { CategoryName = "普通客户" });
            // Takes the first category returned. That is the one just added only if it comes first
            // in the list.
            GuestCategory category = GuestCategoryManager.GetAllGuestCategory()[0];
            Room room = new Room { RoomID = RoomManager.GetRoomIdByRoomNo("101") };
            GuestManager.AddGuest(new Guest { Name = "张三", CategoryID = category, Sex = "男", Mobile = "13800000000", RoomID = room, ArriveTime = new DateTime(2026, 12, 10, 14, 0, 0), LeaveTime = new DateTime(2026, 12, 12, 12, 0, 0) });
            // Adding the guest does not change the room, so the room's state is set to 入住 in a
            // separate call.
            RoomManager.ModifyRoomState(room.RoomID, "入住");
            //酒店用户登录：一次密码正确，一次错误
            HotelUserManager.AddHotelUser(new HotelUser { UserName = "admin", Password = "123456" });
            HotelUser user = new HotelUser { UserName = "admin", Password = "123456" };
            // The user is passed by ref, so the call can replace the variable. What gets printed
            // is the method's return value.
            Console.WriteLine("admin 用正确密码登录：{0}", HotelUserManager.CheckHotelUser(ref user));
            HotelUser wrong = new HotelUser { UserName = "admin", Password = "654321" };
            Console.WriteLine("admin 用错误密码登录：{0}", HotelUserManager.CheckHotelUser(ref wrong));

            Console.WriteLine("客房：");
            foreach (Room r in RoomManager.GetRoom())
                Console.WriteLine("  {0} {1} {2} {3}床 {4} {5}", r.RoomID, r.Number, r.TypeID.TypeName, r.BedNumber, r.Description, r.State);
            Console.WriteLine("客户：");
            foreach (Guest g in GuestManager.GetAllGuest())
                Console.WriteLine("  {0} {1} {2} {3} {4} 房间{5} {6:yyyy-MM-dd HH:mm} 至 {7:yyyy-MM-dd HH:mm}", g.GuestID, g.Name, g.CategoryID.CategoryName, g.Sex, g.Mobile, RoomManager.GetRoomByRoomId(g.RoomID.RoomID).Number, g.ArriveTime, g.LeaveTime);
            Console.WriteLine("用户：");
            foreach (HotelUser u in HotelUserManager.GetAllHotelUser())
                Console.WriteLine("  {0} {1}", u.UserID, u.UserName);
        }
    }
}
