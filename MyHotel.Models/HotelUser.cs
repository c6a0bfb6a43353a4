namespace MyHotel.Models
{
    /// <summary>
    /// 酒店用户实体类
    /// </summary>
    public class HotelUser
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public int UserID { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 密码（从数据库读出的是它的加盐散列）
        /// </summary>
        public string Password { get; set; }
    }
}
