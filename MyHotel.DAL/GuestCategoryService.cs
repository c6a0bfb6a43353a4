using MyHotel.Models;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace MyHotel.DAL
{
    /// <summary>
    /// 客户类别服务类
    /// </summary>
    public static class GuestCategoryService
    {
        /// <summary>
        /// 添加客户类别
        /// </summary>
        /// <param name="guestCategory">客户类别对象</param>
        /// <returns>布尔值（true或false）</returns>
        public static bool AddGuestCategory(GuestCategory guestCategory)
        {
            //sql语句
            string sql = "insert into GuestCategory(CategoryName) values(@CategoryName)";
                sql += ";select @@identity";

            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@CategoryName",guestCategory.CategoryName)
            };

            // res is the row count from the insert, so true means the category row was added.
            int res = DBHelper.ExecuteNonQuery(sql, CommandType.Text, param);

            //判断结果是否大于0
            if (res > 0) return true;
            else return false;
        }

        /// <summary>
        /// 根据客户类别ID删除客户类别信息
        /// </summary>
        /// <param name="categoryID">客户类别ID</param>
        /// <returns>布尔值（true或false）</returns>
        public static bool DeleteGuestCategoryByCategoryID(int categoryID)
        {
            //sql语句
            string sql = "DELETE FROM GuestCategory WHERE CategoryID=@CategoryID";

            // The ID is sent as a parameter, so no value can change the statement itself.
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@CategoryID",categoryID)
            };

            // When no category has this ID nothing is deleted, res is 0 and the result is false.
            int res = DBHelper.ExecuteNonQuery(sql, CommandType.Text, param);

            //判断结果大于0返回true，否则返回false
            if (res > 0) return true;
            else return false;
        }

        /// <summary>
        /// 根据客户类别名称删除客户类别信息
        /// </summary>
        /// <param name="categoryName">客户类别名称</param>
        /// <returns>布尔值（true或false）</returns>
        public static bool DeleteGuestCategoryByCategoryName(string categoryName)
        {
            //sql语句
            string sql = "DELETE FROM GuestCategory WHERE CategoryName=@CategoryName";

            // Every row with this name is removed, so res may exceed 1; any count above 0 gives
            // true.
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@CategoryName",categoryName)
            };

            int res = DBHelper.ExecuteNonQuery(sql, CommandType.Text, param);

            //判断结果大于0执行成功返回true，否则失败返回false
            if (res > 0) return true;
            else return false;
        }

        /// <summary>
        /// 根据客户类别ID修改客户类别信息
        /// </summary>
        /// <param name="guestCategory">客户类型对象</param>
        /// <returns>布尔值（true或false）</returns>
        public static bool ModifyGuestCategoryByCategoryID(GuestCategory guestCategory)
        {
            //sql语句
            string sql = "UPDATE GuestCategory SET CategoryName=@CategoryName WHERE CategoryID=@CategoryID";

            // Both values are named parameters, so their order in this array does not have to
            // follow the SQL text.
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@CategoryName",guestCategory.CategoryName),
                new SqlParameter("@CategoryID",guestCategory.CategoryID)
            };

            // res is 0 when no row has the given CategoryID, so a missing category gives false.
            int res = DBHelper.ExecuteNonQuery(sql, CommandType.Text, param);

            //判断结果大于0则成功，否则失败
            if (res > 0) return true;
            else return false;
        }

        /// <summary>
        /// 根据客户类别名称判断是否存在
        /// </summary>
        /// <param name="categoryName">客户类别名称</param>
        /// <returns>布尔值（true或false）</returns>
        public static bool IsExistByUserName(string categoryName)
        {
            //sql语句
            string sql = "SELECT COUNT(*) FROM GuestCategory WHERE CategoryName=@CategoryName ";

            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@CategoryName",categoryName)
            };

            // COUNT(*) returns a SQL int, which unboxes to int here; a bigint result would make
            // this cast throw.
            int res = (int)DBHelper.ExecuteScalar(sql, CommandType.Text, param);

            //结果大于0，表示存在，返回true，否则返回false表示不存在
            if (res > 0) return true;
            else return false;
        }

        /// <summary>
        /// 获取所有客户类别信息
        /// </summary>
        /// <returns>泛型集合（类别集合）</returns>
        public static IList<GuestCategory> GetAllGuestCategory()
        {
            //sql语句
            string sql = "SELECT * FROM GuestCategory";

            List<GuestCategory> list = new List<GuestCategory>();

            // The query has no parameters, so null is passed; an empty table gives an empty list.
            using (DataTable dt = DBHelper.ExecuteGetDataTable(sql, CommandType.Text, null))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    //创建对象GuestCategory，为他设置categoryid和categoryname
                    GuestCategory gt = new GuestCategory();
                    // These direct casts throw if the column holds NULL, since DBNull cannot be
                    // cast to int or string.
                    gt.CategoryID = (int)dr["CategoryID"];
                    gt.CategoryName = (string)dr["CategoryName"];

                    list.Add(gt);
                }
                return list;
            }
        }

        /// <summary>
        /// 根据客户类别ID查询客户类别信息
        /// </summary>
        /// <param name="categoryID">客户类别ID</param>
        /// <returns>客户类别对象</returns>
        public static GuestCategory GetGuestCategoryByCategoryID(int categoryID)
        {
            //sql语句
            string sql = "SELECT * FROM GuestCategory WHERE CategoryID=@CategoryID";

            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@CategoryID",categoryID)
            };

            using (SqlDataReader reader = DBHelper.GetReader(sql, CommandType.Text, param))
            {
                // Only the first row is read; null means no category has this ID.
                if (reader.Read())
                {
                    //创建GuestCategory对象，设置categoryid和categoryname
                    GuestCategory gt = new GuestCategory();
                    gt.CategoryID = (int)reader["CategoryID"];
                    gt.CategoryName = (string)reader["CategoryName"];

                    return gt;
                }
                reader.Close();
                return null;
            }
        }
    }
}
