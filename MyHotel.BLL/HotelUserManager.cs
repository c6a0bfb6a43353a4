using System.Collections.Generic;
using MyHotel.DAL;
using MyHotel.Models;
namespace MyHotel.BLL
{
    /// <summary>
    /// 用户操作
    /// </summary>
    public static class HotelUserManager
    {
        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="hotelUser"></param>
        /// <returns></returns>
        public static bool AddHotelUser(HotelUser hotelUser)
        {
            // Like every method in this class, this hands its argument straight to
            // HotelUserService and returns its result, with no checks or changes in between.
            return HotelUserService.AddHotelUser(hotelUser);
        }
        /// <summary>
        /// 按用户ID删除用户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool DeleteUserByUserID(int id)
        {
            return HotelUserService.DeleteUserByUserID(id);
        }
        /// <summary>
        /// 按用户名删除用户
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static bool DeleteUserByUserName(string userName)
        {
            return HotelUserService.DeleteUserByUserName(userName);
        }
        /// <summary>
        /// 更新用户
        /// </summary>
        /// <param name="hotelUser"></param>
        /// <returns></returns>
        public static bool ModifyHotelUser(HotelUser hotelUser)
        {
            return HotelUserService.ModifyHotelUser(hotelUser);
        }
        /// <summary>
        /// 更新用户密码
        /// </summary>
        /// <param name="id"></param>
        /// <param name="NewPassword"></param>
        /// <returns></returns>
        public static bool ModifyUsersPassword(int id, string NewPassword)
        {
            // NewPassword goes to the service exactly as received. Any length, empty or format
            // rules must be enforced there or by the caller.
            return HotelUserService.ModifyUsersPassword(id, NewPassword);
        }
        /// <summary>
        /// 更新用户名
        /// </summary>
        /// <param name="id"></param>
        /// <param name="NewUserName"></param>
        /// <returns></returns>
        public static bool ModifyUserName(int id, string NewUserName)
        {
            return HotelUserService.ModifyUserName(id, NewUserName);
        }
        /// <summary>
        /// 按用户名判断用户是否存在
        /// </summary>
        /// <param name="hotelUser"></param>
        /// <returns></returns>
        public static bool IsExistByUserName(HotelUser hotelUser)
        {
            // The whole HotelUser is handed over, and the service decides which of its fields the
            // existence check reads.
            return HotelUserService.IsExistByUserName(hotelUser);
        }
        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="hotelUserr"></param>
        /// <returns></returns>
        public static bool CheckHotelUser(ref HotelUser hotelUserr)
        {
            // The user is passed on by ref. If the service replaces the HotelUser, the caller's
            // own variable holds that replacement after the login check.
            return HotelUserService.CheckHotelUser(ref hotelUserr);
        }
        /// <summary>
        /// 获取所有用户列表
        /// </summary>
        /// <returns></returns>
        public static IList<HotelUser> GetAllHotelUser()
        {
            return HotelUserService.GetAllHotelUser();
        }
        /// <summary>
        /// 按用户ID获取用户
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static HotelUser GetUserById(int userID)
        {
            return HotelUserService.GetUserById(userID);
        }
        
    }
}
