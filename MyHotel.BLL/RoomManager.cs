using System.Collections.Generic;
using MyHotel.DAL;
using MyHotel.Models;
namespace MyHotel.BLL
{
    /// <summary>
    /// Every method only forwards to RoomService; validation and not-found results come from there.
    /// </summary>
    public static class RoomManager
    {
        /// <summary>
        /// 添加房间
        /// </summary>
        /// <param name="room"></param>
        /// <returns></returns>
        public static bool AddRoom(Room room)
        {
            return RoomService.AddRoom(room);
        }
        /// <summary>
        /// 按房间ID删除房间
        /// </summary>
        /// <param name="roomID"></param>
        /// <returns></returns>
        public static bool DeleteRoomByRoomID(Room roomID)
        {
            // Takes a whole Room rather than an ID and hands it on unchanged; the tests call it
            // with a Room whose RoomID is set.
            return RoomService.DeleteRoomByRoomID(roomID);
        }
        /// <summary>
        /// 更新房间
        /// </summary>
        /// <param name="room"></param>
        /// <returns></returns>
        public static bool ModifyRoom(Room room)
        {
            return RoomService.ModifyRoom(room);
        }
        /// <summary>
        /// 更新房间状态
        /// </summary>
        /// <param name="roomID"></param>
        /// <param name="NewState"></param>
        /// <returns></returns>
        public static bool ModifyRoomState(int roomID,string NewState)
        {
            // False when no room has this ID.
            return RoomService.ModifyRoomState(roomID, NewState);
        }
        /// <summary>
        /// 按ID获取房间
        /// </summary>
        /// <param name="roomID"></param>
        /// <returns></returns>
        public static Room GetRoomByRoomId(int roomID)
        {
            // Null when no room has this ID.
            return RoomService.GetRoomByRoomId(roomID);
        }
        /// <summary>
        /// 获取房间列表
        /// </summary>
        /// <returns></returns>
        public static IList<Room> GetRoom()
        {
            return RoomService.GetRoom();
        }
        /// <summary>
        /// 按房间号获取房间ID
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static int GetRoomIdByRoomNo(string number)
        {
            // Yields 0, not an error, when no room has this number.
            return RoomService.GetRoomIdByRoomNo(number);
        }
        /// <summary>
        /// 按房间类型获得房间列表
        /// </summary>
        /// <param name="typeID"></param>
        /// <returns></returns>
        public static IList<Room> GetAllRoomByTypeID(int typeID)
        {
            // An empty list when no room has this type.
            return RoomService.GetAllRoomByTypeID(typeID);
        }
    }
}
