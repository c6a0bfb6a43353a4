/*
 * Starts a local SqlServer stub before any test runs and provides helpers that insert rows through
 * the business layer. Start is a module initializer, so the stub is listening before the first
 * test opens a connection. Each Add helper gives its names a random suffix, inserts the row
 * through a manager, then reads the new row's ID back by looking up that name. AddGuest chains the
 * other helpers, so each guest brings its own category, room type and room.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using MyHotel.BLL;
using MyHotel.Models;
using MyHotel.Stubs;
using Xunit;

//DBHelper只有一个静态连接，测试不能并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyHotel.Tests
{
    /// <summary>
    /// 测试用的数据库：启动SQL Server替身，并通过业务层添加数据
    /// </summary>
    internal static class Database
    {
        /// <summary>
        /// 在App.config中SqlConnection所指的地址和端口启动替身
        /// </summary>
        [ModuleInitializer]
        internal static void Start()
        {
            string[] server = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["SqlConnection"].ConnectionString).DataSource.Split(',');
            SqlServer.Start(Path.Combine(AppContext.BaseDirectory, "MyHotel.sql"), server[0], int.Parse(server[1]));
        }

        /// <summary>
        /// 每个测试用不同的名字
        /// </summary>
        public static string Unique(string prefix)
        {
            // Format "N" gives 32 hex digits with no hyphens, and the first 8 are kept. So
            // Unique("房型") yields 房型 plus 8 hex characters, and Unique("") yields just the 8
            // characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static RoomType AddRoomType()
        {
            string name = Unique("房型");
            RoomTypeManager.AddRoomType(new RoomType { TypeName = name, TypePrice = 288.5m, AddBedPrice = 50.25m, IsAddBed = "是", Remark = "含早餐" });
            // Only the ID and name are returned, not the prices, so tests compare read-back prices
            // with these same literals.
            return new RoomType { TypeID = RoomTypeManager.GetTypeIdByTypeName(name), TypeName = name };
        }

        public static Room AddRoom(RoomType roomType)
        {
            string number = Unique("");
            RoomManager.AddRoom(new Room { Number = number, TypeID = roomType, BedNumber = 2, Description = "朝南", State = "空闲", GuestNumber = 0 });
            return new Room { RoomID = RoomManager.GetRoomIdByRoomNo(number), Number = number, TypeID = roomType };
        }

        public static GuestCategory AddGuestCategory()
        {
            string name = Unique("类别");
            GuestCategoryManager.AddGuestCategory(new GuestCategory { CategoryName = name });
            // Single throws on zero or several matches, so this relies on the random suffix
            // keeping the name unique.
            return GuestCategoryManager.GetAllGuestCategory().Single(c => c.CategoryName == name);
        }

        public static Guest AddGuest()
        {
            Guest guest = new Guest { Name = Unique("客户"), CategoryID = AddGuestCategory(), Sex = "男", Mobile = "13800000000", RoomID = AddRoom(AddRoomType()), ArriveTime = new DateTime(2026, 12, 10, 14, 30, 0), LeaveTime = new DateTime(2026, 12, 12, 12, 0, 0) };
            Assert.True(GuestManager.AddGuest(guest));
            guest.GuestID = GuestManager.GetAllGuest().Single(g => g.Name == guest.Name).GuestID;
            return guest;
        }

        public static HotelUser AddHotelUser()
        {
            HotelUser user = new HotelUser { UserName = Unique("用户"), Password = "123456" };
            Assert.True(HotelUserManager.AddHotelUser(user));
            // The plain password stays in the returned object, so tests can log in with it even
            // though the stored value differs.
            user.UserID = HotelUserManager.GetAllHotelUser().Single(u => u.UserName == user.UserName).UserID;
            return user;
        }
    }
}
