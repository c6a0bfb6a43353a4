namespace MyHotel.Models
{
    /// <summary>
    /// 客户类别实体类
    /// </summary>
    public class GuestCategory
    {
        /// <summary>
        /// 客户类别编号
        /// </summary>
        public int CategoryID { get; set; }
        /// <summary>
        /// 客户类别名称
        /// </summary>
        public string CategoryName { get; set; }
    }
}
