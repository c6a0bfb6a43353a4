/*
 * Reads and writes rows of the RoomType table through DBHelper, mapping them to RoomType objects.
 * Writes bind object fields or single values to named parameters and report success when at least
 * one row changed. Lookups by id or name read only the first matching row from a DBHelper reader.
 * They signal no match with null, or with 0 for GetTypeIdByTypeName. GetTypeNameByTypeId returns a
 * RoomType with only its id and name set.
 */
using System.Collections.Generic;
using MyHotel.Models;
using System.Data;
using System.Data.SqlClient;
namespace MyHotel.DAL
{
    public static class RoomTypeService
    {
        /// <summary>
        ///  增加表中一条数据
        /// </summary>
        public static bool AddRoomType(RoomType roomType)
        {
            // INSERT without a column list: the five values fill the table's columns by position.
            // A null property such as Remark gives a parameter whose Value is null, which ADO.NET
            // treats as not supplied, so the command fails; storing SQL NULL takes DBNull.Value.
            string sql = "INSERT INTO RoomType VALUES(@TypeName,@TypePrice,@AddBedPrice,@IsAddBed,@Remark)";
            SqlParameter[] para =             
            {                
                new SqlParameter("@TypeName",roomType.TypeName),      
                new SqlParameter("@TypePrice",roomType.TypePrice),
                new SqlParameter("@AddBedPrice",roomType.AddBedPrice),
                new SqlParameter("@IsAddBed",roomType.IsAddBed),                
                new SqlParameter("@Remark",roomType.Remark)
            };
            int result = DBHelper.ExecuteNonQuery(sql,CommandType.Text,para);
            if(result > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 根据房型编号删除房型
        /// </summary>
        public static bool DeleteRoomTypeByTypeID(int typeID)
        {
            string sql = "DELETE FROM RoomType WHERE TypeID=@TypeID";
            SqlParameter[] para =             
            {                
                new SqlParameter("@TypeID",typeID)                
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 根据房型名字删除
        /// </summary>
        public static bool DeleteRoomTypeByTypeName(string typeName)
        {
            // Deletes every row with that name, so the count can exceed 1 when names repeat. Any
            // count above 0 returns true.
            string sql = "DELETE FROM RoomType WHERE TypeName=@TypeName";
            SqlParameter[] para =             
            {                
                new SqlParameter("@TypeName",typeName)                
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }
        /// <summary>
        ///  修改表中一条数据
        /// </summary>
        public static bool ModifyRoomType(RoomType roomType)
        {
            // All five data columns are overwritten, so the object must carry the current values
            // of the fields the caller is not changing.
            string sql = "UPDATE RoomType SET TypeName=@TypeName,TypePrice=@TypePrice,AddBedPrice=@AddBedPrice,IsAddBed=@IsAddBed,Remark=@Remark WHERE TypeID=@TypeID";
             SqlParameter[] para =             
            {                       
                new SqlParameter("@TypeID",roomType.TypeID),
                new SqlParameter("@TypeName",roomType.TypeName),      
                new SqlParameter("@TypePrice",roomType.TypePrice),
                new SqlParameter("@AddBedPrice",roomType.AddBedPrice),
                new SqlParameter("@IsAddBed",roomType.IsAddBed),                
                new SqlParameter("@Remark",roomType.Remark)
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }
        
        /// <summary>
        ///  修改表中一个房型是否能添加床
        /// </summary>
        public static bool ModifyRoomTypeIsAddBed(int typeID, string isAddBed)
        {
            // IsAddBed is a string column, and the value is written as given with no check of its
            // content here.
            string sql = "UPDATE RoomType SET IsAddBed=@IsAddBed WHERE TypeID=@TypeID";
             SqlParameter[] para =             
            {                       
                new SqlParameter("@TypeID",typeID),
                new SqlParameter("@IsAddBed",isAddBed)
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 根据房型编号得到一个房型
        /// </summary>
        public static RoomType GetRoomTypeByTypeID(int typeID)
        {
            string sql = "SELECT * FROM RoomType WHERE TypeID=@TypeID";
            SqlParameter[] para =             
            {                
                new SqlParameter("@TypeID",typeID)                
            };
            using (SqlDataReader reader = DBHelper.GetReader(sql, CommandType.Text, para))
            {
                if (reader.Read())
                {
                    RoomType roomType = new RoomType();
                    // These casts expect non-null columns. A NULL Remark, for example, arrives as
                    // DBNull and the string cast throws InvalidCastException.
                    roomType.TypeID = (int)reader["TypeID"];
                    roomType.TypeName = (string)reader["TypeName"];
                    roomType.TypePrice = (decimal)reader["TypePrice"];
                    roomType.AddBedPrice = (decimal)reader["AddBedPrice"];
                    roomType.IsAddBed = (string)reader["IsAddBed"];
                    roomType.Remark = (string)reader["Remark"];
                    return roomType;                    
                }
                else
                {
                    reader.Close();
                }
            }

            return null;
        }
        /// <summary>
        /// 得到所有房型
        /// </summary>
        public static IList<RoomType> GetAllRoomType()
        {
            string sql = "SELECT * FROM RoomType";
            List<RoomType> list = new List<RoomType>(); 
            // The null parameter array adds no parameters. The list stays empty when the table has
            // no rows.
            using(SqlDataReader reader = DBHelper.GetReader(sql,CommandType.Text,null))
            {
                while (reader.Read())
                {
                    RoomType roomType = new RoomType();
                    roomType.TypeID = (int)reader["TypeID"];
                    roomType.TypeName = (string)reader["TypeName"];
                    roomType.TypePrice = (decimal)reader["TypePrice"];
                    roomType.AddBedPrice = (decimal)reader["AddBedPrice"];
                    roomType.IsAddBed = (string)reader["IsAddBed"];
                    roomType.Remark = (string)reader["Remark"];
                    list.Add(roomType);                    
                }
                
            }
            return list;
        }
        /// <summary>
        /// 根据房型名称得到房型编号
        /// </summary>
        public static int GetTypeIdByTypeName(string typeName)
        {
            // 0 stays as the result when no row has this name.
            int typeId = 0;
            string sql = "SELECT * FROM RoomType WHERE TypeName=@TypeName";
            SqlParameter[] para =             
            {                
                new SqlParameter("@TypeName",typeName)                
            };
            using (SqlDataReader reader = DBHelper.GetReader(sql, CommandType.Text, para))
            {
                // If several rows share the name, only the first row the query returns is used.
                if (reader.Read())
                {
                    typeId = (int)reader["TypeID"];
                    return typeId;
                }
                else
                {
                    reader.Close();
                }
            }
            return typeId;
        }

        public static RoomType GetTypeNameByTypeId(int typeId)
        {
            string sql = "SELECT * FROM RoomType WHERE TypeId=@TypeId";
            SqlParameter[] para =             
            {                
                new SqlParameter("@TypeId",typeId)                
            };
            using (SqlDataReader reader = DBHelper.GetReader(sql, CommandType.Text, para))
            {
                if (reader.Read())
                {
                    // Same query as GetRoomTypeByTypeID, but only TypeID and TypeName are copied.
                    // The prices, IsAddBed and Remark are left at their defaults.
                    RoomType roomType = new RoomType();
                    roomType.TypeID = (int)reader["TypeID"];
                    roomType.TypeName = (string)reader["TypeName"];
                    return roomType;
                }
                else
                {
                    reader.Close();
                }
            }

            // null when no row has this id.
            return null;
        }

    }
}
