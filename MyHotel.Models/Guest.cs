using System;

namespace MyHotel.Models
{
    /// <summary>
    /// 客户实体类
    /// </summary>
    public class Guest
    {
        /// <summary>
        /// 客户编号
        /// </summary>
        public int GuestID { get; set; }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 客户类别
        /// </summary>
        public GuestCategory CategoryID { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 入住客房
        /// </summary>
        public Room RoomID { get; set; }
        /// <summary>
        /// 入住时间
        /// </summary>
        public DateTime ArriveTime { get; set; }
        /// <summary>
        /// 离开时间
        /// </summary>
        public DateTime LeaveTime { get; set; }
    }
}
