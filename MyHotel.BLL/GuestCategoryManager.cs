/*
 * Passes guest-category requests to GuestCategoryService without adding checks or changing data.
 * Each method forwards its argument unchanged and returns the service's result as is, so success
 * flags, lists and lookups mean whatever the data layer defines. The class holds no state and
 * needs no call order.
 */
using System.Collections.Generic;
using MyHotel.DAL;
using MyHotel.Models;
namespace MyHotel.BLL
{
    public static class GuestCategoryManager
    {
        /// <summary>
        /// 添加用户类型
        /// </summary>
        /// <param name="guestCategory"></param>
        /// <returns></returns>
        public static bool AddGuestCategory(GuestCategory guestCategory)
        {
            // Nothing here checks whether the name already exists before adding; IsExistByUserName
            // is a separate call.
            return GuestCategoryService.AddGuestCategory(guestCategory);
        }
        /// <summary>
        /// 按用户类型ID删除用户类型
        /// </summary>
        /// <param name="categoryID"></param>
        /// <returns></returns>
        public static bool DeleteGuestCategoryByCategoryID(int categoryID)
        {
            return GuestCategoryService.DeleteGuestCategoryByCategoryID(categoryID);
        }
        /// <summary>
        /// 按用户类型名称删除用户类型
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public static bool DeleteGuestCategoryByCategoryName(string categoryName)
        {
            // The name is forwarded as given, with no null or empty check in this layer.
            return GuestCategoryService.DeleteGuestCategoryByCategoryName(categoryName);
        }
        /// <summary>
        /// 更新用户类型
        /// </summary>
        /// <param name="guestCategory"></param>
        /// <returns></returns>
        public static bool ModifyGuestCategoryByCategoryID(GuestCategory guestCategory)
        {
            // The object is forwarded whole, and no field of it is checked here.
            return GuestCategoryService.ModifyGuestCategoryByCategoryID(guestCategory);
        }
        /// <summary>
        /// 按类型名称判断用户类型是否存在
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public static bool IsExistByUserName(string categoryName)
        {
            // Despite the method's name, the argument is a category name, not a user name.
            return GuestCategoryService.IsExistByUserName(categoryName);
        }
        /// <summary>
        /// 获取所有用户类型
        /// </summary>
        /// <returns></returns>
        public static IList<GuestCategory> GetAllGuestCategory()
        {
            return GuestCategoryService.GetAllGuestCategory();
        }
        /// <summary>
        /// 按用户类型id获取用户类型信息
        /// </summary>
        /// <param name="categoryID"></param>
        /// <returns></returns>
        public static GuestCategory GetGuestCategoryByCategoryID(int categoryID)
        {
            // What comes back for an unknown ID is decided by the service, because this layer does
            // no null check.
            return GuestCategoryService.GetGuestCategoryByCategoryID(categoryID);
        }
    }
}
