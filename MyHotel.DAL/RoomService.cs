/*
 * Reads and writes hotel rooms through parameterised SQL sent to DBHelper. The add, delete and two
 * modify methods run ExecuteNonQuery on the Room table and turn the returned count into a bool.
 * The read methods run SELECTs against the vw_Room_RoomType view through DBHelper.GetReader. Each
 * read copies the room columns into a Room, and copies the Tid and Tname columns into a new
 * RoomType that is set on Room.TypeID. The class holds no state, so calls can come in any order,
 * but the row-to-object mapping is written out in three places and must be kept in step with the
 * view.
 */
using MyHotel.Models;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace MyHotel.DAL
{
    /// <summary>
    /// 客房服务类
    /// </summary>
    public static class RoomService
    {
        /// <summary>
        /// 添加客房
        /// </summary>
        /// <param name="room">客房对象</param>
        /// <returns>布尔值（true或false）</returns>
        public static bool AddRoom(Room room)
        {
            //sql语句
            string sql = "INSERT INTO Room VALUES(@Number,@TypeID,@BedNumber,@Description,@State,@GuestNumber)";

            // The INSERT names no columns, so these six values must line up with the Room table's
            // columns in table order, and RoomID is not among them. room.TypeID is a RoomType
            // whose own TypeID is sent, so a null room.TypeID throws NullReferenceException before
            // any SQL runs.
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@Number",room.Number),
                new SqlParameter("@TypeID",room.TypeID.TypeID),
                new SqlParameter("@BedNumber",room.BedNumber),
                new SqlParameter("@Description",room.Description),
                new SqlParameter("@State",room.State),
                new SqlParameter("@GuestNumber",room.GuestNumber),
            };

            // The returned count is taken as rows affected: one inserted row gives 1 and so true,
            // and 0 gives false.
            int res = DBHelper.ExecuteNonQuery(sql, CommandType.Text, param);

            //判断结果是否影响行数大于0
            if (res > 0) return true;
            else return false;
        }

        /// <summary>
        /// 删除客房信息
        /// </summary>
        /// <param name="roomID">客房号</param>
        /// <returns>布尔值（true或false）</returns>
        public static bool DeleteRoomByRoomID(Room roomID)
        {
            //sql语句
            string sql = "DELETE FROM Room WHERE RoomID=@RoomID";

            // Only RoomID of the passed Room is used and its other fields are ignored. A RoomID
            // with no matching row deletes nothing, so the method returns false.
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@RoomID",roomID.RoomID)
            };

            // The count is compared with 0, so a delete that matched one row returns true.
            int res = DBHelper.ExecuteNonQuery(sql, CommandType.Text, param);

            //判断结果是否大于0
            if (res > 0) return true;
            else return false;
        }

        /// <summary>
        /// 修改客房信息
        /// </summary>
        /// <param name="room">客房对象</param>
        /// <returns>布尔值（true或false）</returns>
        public static bool ModifyRoom(Room room)
        {
            //sql语句
            string sql = "UPDATE Room SET Number=@Number,TypeID=@TypeID,BedNumber=@BedNumber,Description=@Description,State=@State,GuestNumber=@GuestNumber WHERE RoomID=@RoomID";

            // Every column is overwritten from the passed Room. A caller changing one field must
            // start from a fully loaded room, for example from GetRoomByRoomId, or the other
            // columns take whatever the object holds.
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@RoomID",room.RoomID),
                new SqlParameter("@Number",room.Number),
                new SqlParameter("@TypeID",room.TypeID.TypeID),
                new SqlParameter("@BedNumber",room.BedNumber),
                new SqlParameter("@Description",room.Description),
                new SqlParameter("@State",room.State),
                new SqlParameter("@GuestNumber",room.GuestNumber),
            };
            //返回结果
            int res = DBHelper.ExecuteNonQuery(sql, CommandType.Text, param);

            //判断结果大于0，执行成功，否则失败
            if (res > 0) return true;
            else return false;
        }
        /// <summary>
        /// 修改客房状态
        /// </summary>
        /// <param name="roomID">客房房间号</param>
        /// <param name="NewState">客房状态</param>
        /// <returns>true or false  布尔值</returns>
        public static bool ModifyRoomState(int roomID, string NewState)
        {
            //sql语句
            string sql = "UPDATE Room SET State=@NewState WHERE RoomID=@roomID";

            // Changes State alone and leaves the rest of the row as it is. A false result means no
            // row had this RoomID.
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@NewState",NewState),
                new SqlParameter("@roomID",roomID)
            };
            //返回结果
            int res = DBHelper.ExecuteNonQuery(sql, CommandType.Text, param);

            //判断结果大于0，执行成功，否则失败
            if (res > 0) return true;
            else return false;
        }
        /// <summary>
        /// 根据房间号查询信息
        /// </summary>
        /// <returns>Room对象</returns>
        public static Room GetRoomByRoomId(int roomID)
        {
            // sql语句
            string sql = "SELECT * FROM vw_Room_RoomType WHERE RoomID=@RoomID";
            //定义参数
            SqlParameter[] param = new SqlParameter[]
            {
                 new SqlParameter("@RoomID",roomID)
            };
            //返回查询结果
            using (SqlDataReader reader = DBHelper.GetReader(sql,CommandType.Text,param))
            {
                // Only the first row is read, since a RoomID is expected to match at most one row.
                if (reader.Read())
                {
                    //设置roomid,number,bednumber，description，state，guestnumber
                    Room room = new Room();
                    // These direct casts need the view's column types to match. A NULL column
                    // arrives as DBNull, and the cast then throws InvalidCastException.
                    room.RoomID = (int)reader["RoomID"];
                    room.Number = (string)reader["Number"];
                    room.BedNumber = (int)reader["BedNumber"];
                    room.Description = (string)reader["Description"];
                    room.State = (string)reader["State"];
                    room.GuestNumber = (int)reader["GuestNumber"];
                    //typeid new一个 设置typeid,typename
                    RoomType roomType = new RoomType();
                    // Type data comes from the view's Tid and Tname columns, so the RoomType
                    // carries both the id and the name.
                    roomType.TypeID = (int)reader["Tid"];
                    roomType.TypeName = (string)reader["Tname"];
                    room.TypeID = roomType;

                    return room;
                }
                // Reached only when no row matched, so the caller gets null. The using block
                // disposes the reader on either return path.
                reader.Close();
                return null;
            }
        }
        /// <summary>
        /// 查询所有客房信息
        /// </summary>
        /// <returns>房间集合</returns>
        public static IList<Room> GetRoom()
        {
            //SQLL语句
            string sql = "SELECT * FROM vw_Room_RoomType";
            //泛型集合
            List<Room> list = new List<Room>();
            // No parameters are passed because the query has no filter.
            using (SqlDataReader reader = DBHelper.GetReader(sql, CommandType.Text, null))
            {
                // One Room is built per view row, so an empty view gives an empty list rather than
                // null.
                while (reader.Read())
                {
                    //设置roomid,number,bednumber，description，state，guestnumber
                    Room room = new Room();
                    room.RoomID = (int)reader["RoomID"];
                    room.Number = (string)reader["Number"];
                    room.BedNumber = (int)reader["BedNumber"];
                    room.Description = (string)reader["Description"];
                    room.State = (string)reader["State"];
                    room.GuestNumber = (int)reader["GuestNumber"];
                    //typeid new一个 设置typeid,typename
                    RoomType roomType = new RoomType();
                    roomType.TypeID = (int)reader["Tid"];
                    roomType.TypeName = (string)reader["Tname"];
                    room.TypeID = roomType;
                    list.Add(room);
                }
                
                 return list;
            }
        }
        /// <summary>
        /// 根据客房房间号查询客房房间ID
        /// </summary>
        /// <param name="number">客房房间号</param>
        /// <returns>客房房间ID</returns>
        public static int GetRoomIdByRoomNo(string number)
        {
            // 0 is the value returned when no room has the given number.
            int roomID = 0;
            //sql语句
            string sql = "SELECT * FROM vw_Room_RoomType WHERE Number=@Number";
            //参数列表
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@Number",number)
            };
            //返回查询结果
            using (SqlDataReader reader = DBHelper.GetReader(sql,CommandType.Text,param))
            {
                // If several rooms shared the number, only the first row's RoomID would be
                // returned.
                if (reader.Read())
                {
                    roomID = (int)reader["RoomID"];
                    return roomID;
                }
                reader.Close();
                // An unmatched number leaves roomID at 0; for example, an unknown number "999"
                // returns 0. Callers must therefore treat 0 as not found.
                return roomID;
            }
        }
        /// <summary>
        /// 根据客房类别查询客房房间信息
        /// </summary>
        /// <param name="typeID">客房类别ID</param>
        /// <returns>客房房间信息</returns>
        public static IList<Room> GetAllRoomByTypeID(int typeID)
        {
            //sql语句
            string sql = "SELECT * FROM vw_Room_RoomType WHERE TypeID=@TypeID";
            //泛型集合
            IList<Room> list = new List<Room>();
            //参数
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@TypeID",typeID)
            };
            // The filter uses the view's TypeID column, while the RoomType below is filled from
            // the Tid column.
            using (SqlDataReader reader = DBHelper.GetReader(sql, CommandType.Text, param))
            {
                // This is the same row mapping as in GetRoom, and a type with no rooms yields an
                // empty list.
                while (reader.Read())
                {
                    //设置roomid,number,bednumber，description，state，guestnumber
                    Room room = new Room();
                    room.RoomID = (int)reader["RoomID"];
                    room.Number = (string)reader["Number"];
                    room.BedNumber = (int)reader["BedNumber"];
                    room.Description =(string) reader["Description"];
                    room.State = (string)reader["State"];
                    room.GuestNumber = (int)reader["GuestNumber"];
                    //typeid new一个 设置typeid,typename
                    RoomType roomType = new RoomType();
                    roomType.TypeID = (int)reader["Tid"];
                    roomType.TypeName = (string)reader["Tname"];
                    room.TypeID = roomType;
                    list.Add(room);
                }
                
                return list;
            }
        }

    }
}
