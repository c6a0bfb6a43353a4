using System.Collections.Generic;
using MyHotel.DAL;
using MyHotel.Models;
namespace MyHotel.BLL
{
    /// <summary>
    /// Passes each call straight to GuestService with no checks of its own, so nulls and missing
    /// rows behave exactly as the data layer handles them.
    /// </summary>
    public static  class GuestManager
    {
        /// <summary>
        /// 添加客户
        /// </summary>
        /// <param name="guest"></param>
        /// <returns></returns>
        public static bool  AddGuest(Guest guest)
        {
            return GuestService.AddGuest(guest);
        }
        /// <summary>
        /// 按客户ID删除客户
        /// </summary>
        /// <param name="guestID"></param>
        /// <returns></returns>
        public static bool DeleteGuestByGuestID(int guestID)
        {
            return GuestService.DeleteGuestByGuestID(guestID);
        }
        /// <summary>
        /// 更新客户信息
        /// </summary>
        /// <param name="guest"></param>
        /// <returns></returns>
        public static bool ModifyGuest(Guest guest)
        {
            return GuestService.ModifyGuest(guest);
        }
        /// <summary>
        /// 按客户ID获取客户
        /// </summary>
        /// <param name="guestID"></param>
        /// <returns></returns>
        public static Guest GetGuestByGuestID(int guestID)
        {
            // Returns null when no guest has this ID.
            return GuestService.GetGuestByGuestID
                (guestID);
        }
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <returns></returns>
        public static IList<Guest> GetAllGuest()
        {
            // Returns an empty list, not null, when there are no guests.
            return GuestService.GetAllGuest();
        }
    }
}
