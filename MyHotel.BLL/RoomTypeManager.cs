using System.Collections.Generic;
using MyHotel.DAL;
using MyHotel.Models;
namespace MyHotel.BLL
{
   public static class RoomTypeManager
    {
       /// <summary>
       /// 添加类型房间
       /// </summary>
       /// <param name="roomType"></param>
       /// <returns></returns>
       public static bool AddRoomType(RoomType roomType)
       {
           // Each method in this class forwards to RoomTypeService without checks. Empty names,
           // unknown IDs and failures surface only as whatever the service returns.
           return RoomTypeService.AddRoomType(roomType);
       }
       /// <summary>
       /// 按ID删除类型房间
       /// </summary>
       /// <param name="typeID"></param>
       /// <returns></returns>
       public static bool DeleteRoomTypeByTypeID(int typeID)
       {
           return RoomTypeService.DeleteRoomTypeByTypeID(typeID);
       }
       /// <summary>
       /// 按名字删除类型房间
       /// </summary>
       /// <param name="typeName"></param>
       /// <returns></returns>
       public static bool DeleteRoomTypeByTypeName(string typeName)
       {
           return RoomTypeService.DeleteRoomTypeByTypeName(typeName);
       }
       /// <summary>
       /// 更新房间类型
       /// </summary>
       /// <param name="roomType"></param>
       /// <returns></returns>
       public static bool ModifyRoomType(RoomType roomType)
       {
           return RoomTypeService.ModifyRoomType(roomType);
       }
       /// <summary>
       /// 修改房间类型是否可以加床
       /// </summary>
       /// <param name="typeID"></param>
       /// <param name="isAddBed"></param>
       /// <returns></returns>
       public static bool ModifyRoomTypeIsAddBed(int typeID, string isAddBed)
       {
           // isAddBed is a string passed through untouched. The values it may take are set by the
           // service and the stored data, not here.
           return RoomTypeService.ModifyRoomTypeIsAddBed(typeID, isAddBed);
       }
       /// <summary>
       /// 按id获取房间类型
       /// </summary>
       /// <param name="typeID"></param>
       /// <returns></returns>
       public static RoomType GetRoomTypeByTypeID(int typeID)
       {
           return RoomTypeService.GetRoomTypeByTypeID(typeID);
       }
       /// <summary>
       /// 获取所有房间类型
       /// </summary>
       /// <returns></returns>
       public static IList<RoomType> GetAllRoomType()
       {
           return RoomTypeService.GetAllRoomType();
       }
       /// <summary>
       /// 按类型名获取类型ID
       /// </summary>
       /// <param name="typeName"></param>
       /// <returns></returns>
       public static int GetTypeIdByTypeName(string typeName)
       {
           // The int returned for a name with no match is whatever the service chooses, and
           // nothing here signals that case.
           return RoomTypeService.GetTypeIdByTypeName(typeName);
       }
       /// <summary>
       /// 按id获取类型名
       /// </summary>
       /// <param name="typeId"></param>
       /// <returns></returns>
       public static RoomType GetTypeNameByTypeId(int typeId)
       {
           // This returns a whole RoomType rather than just a name, the same type that
           // GetRoomTypeByTypeID gives back.
           return RoomTypeService.GetTypeNameByTypeId(typeId);
       }
    }
}
