/*
 * Maps rows of the Guest table and of the vw_Guest_GuestCategory_Room view to and from Guest
 * objects, sending every statement through DBHelper. The write methods bind each Guest property to
 * a named parameter and report success when DBHelper.ExecuteNonQuery reports at least one changed
 * row. The read methods take a DBHelper reader over the view and build one Guest per row. The
 * category and room are held as nested GuestCategory and Room objects rather than plain ids.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using MyHotel.Models;
namespace MyHotel.DAL
{
    public static class GuestService
    {
        /// <summary>
        ///  增加表中一条数据
        /// </summary>
        public static bool AddGuest(Guest guest)
        {
            // INSERT without a column list: the seven values fill the table's columns by position,
            // so their order must follow the table definition.
            string sql = "INSERT INTO Guest VALUES(@Name,@CategoryID,@Sex,@Mobile,@RoomID,@ArriveTime,@LeaveTime)";
            // CategoryID and RoomID hold objects, so their own CategoryID and RoomID ids are sent.
            // If either object is null, building the array throws before any SQL runs.
            SqlParameter[] para =             
            {                
                new SqlParameter("@Name",guest.Name),      
                new SqlParameter("@CategoryID",guest.CategoryID.CategoryID),
                new SqlParameter("@Sex",guest.Sex),
                new SqlParameter("@Mobile",guest.Mobile),
                new SqlParameter("@RoomID",guest.RoomID.RoomID),
                new SqlParameter("@ArriveTime",guest.ArriveTime),
                new SqlParameter("@LeaveTime",guest.LeaveTime)
            };
            int result = DBHelper.ExecuteNonQuery(sql,CommandType.Text,para);
            if(result > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 根据游客编号删除游客
        /// </summary>
        public static bool DeleteGuestByGuestID(int guestID)
        {
            string sql = "DELETE FROM Guest WHERE GuestID=@GuestID";
            SqlParameter[] para =             
            {                
                new SqlParameter("@GuestID",guestID)                
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            // A GuestID that matches no row changes 0 rows, so the method returns false rather
            // than throwing.
            if (result > 0)
                return true;
            return false;
        }
        /// <summary>
        ///  修改表中一条数据
        /// </summary>
        public static bool ModifyGuest(Guest guest)
        {
            // Every data column is overwritten from the object. A caller changing one field must
            // therefore pass a guest loaded in full, for example from GetGuestByGuestID, or the
            // other columns take whatever the object holds.
            string sql = "UPDATE Guest SET Name=@Name,CategoryID=@CategoryID,Sex=@Sex,Mobile=@Mobile,RoomID=@RoomID,ArriveTime=@ArriveTime,LeaveTime=@LeaveTime WHERE GuestID=@GuestID";
            SqlParameter[] para =             
            {                
                new SqlParameter("@GuestID",guest.GuestID),      
                new SqlParameter("@Name",guest.Name),
                new SqlParameter("@CategoryID",guest.CategoryID.CategoryID),
                new SqlParameter("@Sex",guest.Sex),
                new SqlParameter("@Mobile",guest.Mobile),
                new SqlParameter("@RoomID",guest.RoomID.RoomID),
                new SqlParameter("@ArriveTime",guest.ArriveTime),
                new SqlParameter("@LeaveTime",guest.LeaveTime)
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 根据游客编号得到一个游客
        /// </summary>
        public static Guest GetGuestByGuestID(int guestID)
        {
            // The view supplies the guest columns plus Cid and Cname for the category and Rid for
            // the room, all read below.
            string sql = "SELECT * FROM vw_Guest_GuestCategory_Room WHERE GuestID=@GuestID";
            SqlParameter[] para =             
            {                
                new SqlParameter("@GuestID",guestID)                
            };
            using (SqlDataReader reader = DBHelper.GetReader(sql, CommandType.Text, para))
            {
                // Only the first matching row is read. If none matches, the reader is closed and
                // null is returned below.
                if (reader.Read())
                {
                    Guest guest = new Guest();
                    // These are direct casts: a column holding SQL NULL arrives as DBNull and
                    // makes the cast throw InvalidCastException.
                    guest.GuestID = (int)reader["GuestID"];
                    guest.Name = (string)reader["Name"];
                    guest.Sex = (string)reader["Sex"];
                    guest.Mobile = (string)reader["Mobile"];
                    guest.ArriveTime = (DateTime)reader["ArriveTime"];
                    guest.LeaveTime = (DateTime)reader["LeaveTime"];
                    GuestCategory guestCategory = new GuestCategory();
                    guestCategory.CategoryID = (int)reader["Cid"];
                    guestCategory.CategoryName = (string)reader["Cname"];
                    guest.CategoryID = guestCategory;
                    // The Room gets only its id from Rid; no other room columns are read.
                    Room room = new Room();
                    room.RoomID =(int) reader["Rid"];
                    guest.RoomID =room;
                    return guest;
                }
                else
                {
                    reader.Close();
                }
            }

            return null;
        }
        /// <summary>
        /// 得到所有游客
        /// </summary>
        public static IList<Guest> GetAllGuest()
        {
            string sql = "SELECT * FROM vw_Guest_GuestCategory_Room";
            List<Guest> list = new List<Guest>();
            // The null parameter array tells DBHelper to add no parameters.
            using (SqlDataReader reader = DBHelper.GetReader(sql, CommandType.Text, null))
            {
                while (reader.Read())
                {
                    Guest guest = new Guest();
                    guest.GuestID = (int)reader["GuestID"];
                    guest.Name = (string)reader["Name"];
                    guest.Sex = (string)reader["Sex"];
                    guest.Mobile = (string)reader["Mobile"];
                    guest.ArriveTime = (DateTime)reader["ArriveTime"];
                    guest.LeaveTime = (DateTime)reader["LeaveTime"];
                    GuestCategory guestCategory = new GuestCategory();
                    guestCategory.CategoryID = (int)reader["Cid"];
                    guestCategory.CategoryName = (string)reader["Cname"];
                    guest.CategoryID = guestCategory;
                    Room room = new Room();
                    room.RoomID =(int) reader["Rid"];
                    guest.RoomID = room;
                    list.Add(guest);
                }

            }
            // An empty list, not null, when the view has no rows.
            return list;
        }
    }
}
