namespace MyHotel.Models
{
    /// <summary>
    /// 房型实体类
    /// </summary>
    public class RoomType
    {
        /// <summary>
        /// 房型编号
        /// </summary>
        public int TypeID { get; set; }
        /// <summary>
        /// 房型名称
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 房型价格
        /// </summary>
        public decimal TypePrice { get; set; }
        /// <summary>
        /// 加床价格
        /// </summary>
        public decimal AddBedPrice { get; set; }
        /// <summary>
        /// 是否可以加床
        /// </summary>
        public string IsAddBed { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
