namespace MyHotel.Models
{
    /// <summary>
    /// 客房实体类
    /// </summary>
    public class Room
    {
        /// <summary>
        /// 客房编号
        /// </summary>
        public int RoomID { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// 房型
        /// </summary>
        public RoomType TypeID { get; set; }
        /// <summary>
        /// 床位数
        /// </summary>
        public int BedNumber { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 入住人数
        /// </summary>
        public int GuestNumber { get; set; }
    }
}
