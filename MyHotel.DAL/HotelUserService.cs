/*
 * Stores and checks hotel login accounts in the HotelUser table through DBHelper. Every path that
 * writes a password runs it through HashPassword first. HashPassword stores a random 16-byte salt
 * and a PBKDF2 hash together as one Base64 string. CheckHotelUser validates a login by loading the
 * rows for the user name and recomputing the hash with VerifyPassword. Each stored value carries
 * its own random salt, so the same password gives different strings, and matching has to happen in
 * code rather than in a SQL WHERE clause.
 */
using System.Collections.Generic;
using MyHotel.Models;
using System.Data;
using System.Data.SqlClient;
using System;
using System.Security.Cryptography;


namespace MyHotel.DAL
{
   public static class HotelUserService
    {
        /// <summary>
        /// 增加酒店用户
        /// </summary>
        public static bool AddHotelUser(HotelUser hotelUser)
        {
            string sql = "insert into HotelUser(UserName,Password) values(@UserName,@Password)";
            // The appended SELECT yields the new identity, but ExecuteNonQuery does not read
            // result sets. Its return value is the insert's affected row count, 1 on success.
            sql += ";select @@identity";
            SqlParameter[] para =             
            {                
                new SqlParameter("@UserName",hotelUser.UserName),      
                new SqlParameter("@Password",HashPassword(hotelUser.Password))
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);                      
            if (result>0)
                            return true;
            return false;
        }
        /// <summary>
        /// 删除酒店用户
        /// </summary>
        public static bool DeleteUserByUserID(int id)
        {
            string sql = "DELETE FROM HotelUser WHERE UserID=@UserID";
            SqlParameter[] para =             
            {                
                new SqlParameter("@UserID",id)                
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }
        public static bool DeleteUserByUserName(string userName)
        {
            string sql = "DELETE FROM HotelUser WHERE UserName=@UserName";
            SqlParameter[] para =             
            {                
                new SqlParameter("@UserName",userName)                
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 修改酒店用户
        /// </summary>
        public static bool ModifyHotelUser(HotelUser hotelUser)
        {
            // Password must hold the plain password, since it is hashed again here. Values read
            // back by GetAllHotelUser or GetUserById hold the stored Base64 string, and passing
            // one of those would store a hash of that string.
            string sql = "UPDATE HotelUser SET UserName=@UserName,Password=@Password WHERE UserID=@userID";
            SqlParameter[] para =             
            {
                new SqlParameter("@userID",hotelUser.UserID),
                new SqlParameter("@UserName",hotelUser.UserName),      
                new SqlParameter("@Password",HashPassword(hotelUser.Password))
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 更改密码
        /// </summary>
        public static bool ModifyUsersPassword(int id, string NewPassword)
        {
            string sql = "UPDATE HotelUser SET Password=@NewPassword WHERE UserID=@UserID";
            SqlParameter[] para =             
            {
                new SqlParameter("@NewPassword",HashPassword(NewPassword)),      
                new SqlParameter("@UserID",id)
                
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 更改用户名
        /// </summary>
        public static bool ModifyUserName(int id, string NewUserName)
        {
            string sql = "UPDATE HotelUser SET UserName=@NewUserName WHERE UserID=@UserID";
            SqlParameter[] para =             
            {
                new SqlParameter("@NewUserName",NewUserName),      
                 new SqlParameter("@UserID",id)
                
            };
            int result = DBHelper.ExecuteNonQuery(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 判断登录名是否已存在
        /// </summary>
        public static bool IsExistByUserName(HotelUser hotelUser)
        {
            // COUNT(*) always returns exactly one int row, so the cast below never meets null. A
            // result of 0 means the name is not taken.
            string sql = "SELECT COUNT(*) FROM HotelUser WHERE UserName=@UserName ";
            SqlParameter[] para =             
            {                
                new SqlParameter("@UserName",hotelUser.UserName)
               
            };
            int result = (int)DBHelper.ExecuteScalar(sql, CommandType.Text, para);
            if (result > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 登录确认
        /// </summary>
        public static bool CheckHotelUser(ref HotelUser hotelUserr)
        {
            // Fetches every row with that name, because a salted hash cannot be compared inside
            // the query.
            string sql = "SELECT * FROM HotelUser WHERE UserName=@UserName";
            SqlParameter[] para =             
            {                
                new SqlParameter("@UserName",hotelUserr.UserName)
            };
            DataTable dt = DBHelper.ExecuteGetDataTable(sql, CommandType.Text, para);
            DataRow row = null;
            // Keeps the first row whose stored hash verifies. Once row is set, the &&
            // short-circuit skips VerifyPassword for the remaining rows.
            foreach (DataRow dr in dt.Rows)
                if (row == null && VerifyPassword(hotelUserr.Password, dr["Password"].ToString()))
                    row = dr;
            if (row != null)
            {
                // On success the caller's reference is replaced by a new object that carries only
                // UserID and UserName, so the plain password passed in is dropped. On failure the
                // reference becomes null.
                HotelUser hotelUser = new HotelUser();
                hotelUser.UserID = int.Parse(row["UserID"].ToString());
                hotelUser.UserName = row["UserName"].ToString();
                hotelUserr = hotelUser;
                return true;
            }
            else
            {
                hotelUserr = null;
                return false;
            }
        }
        /// <summary>
        /// 得到所有用户
        /// </summary>
        public static IList<HotelUser> GetAllHotelUser()
        {
            string sql = "SELECT * FROM HotelUser";
            List<HotelUser> list = new List<HotelUser>();
            using (DataTable dt = DBHelper.ExecuteGetDataTable(sql, CommandType.Text, null))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    HotelUser hotelUser = new HotelUser();
                    hotelUser.UserID = (int)dr["UserID"];
                    hotelUser.UserName = (string)dr["UserName"];
                    // Password receives the stored Base64 salt-and-hash string, not the plain
                    // password.
                    hotelUser.Password = (string)dr["Password"];
                    list.Add(hotelUser);
                }
            }
            return list;
        }
        public static HotelUser GetUserById(int userID)
        {
            string sql = "SELECT * FROM HotelUser WHERE UserID=@UserID";
            SqlParameter[] para =             
            {                
                new SqlParameter("@UserID",userID)                
            };
            using (SqlDataReader reader = DBHelper.GetReader(sql, CommandType.Text, para))
            {
                if (reader.Read())
                {
                    HotelUser hotelUser = new HotelUser();
                    hotelUser.UserID = (int)reader["UserID"];
                    hotelUser.UserName = (string)reader["UserName"];
                    hotelUser.Password = (string)reader["Password"];
                    return hotelUser;
                }
                else
                {
                    reader.Close();
                }
            }

            return null;
        }
        /// <summary>
        /// 用随机盐和 PBKDF2 计算密码的散列，存为 Base64(盐+散列)
        /// </summary>
        private static string HashPassword(string password)
        {
            // A fresh salt on each call, so hashing the same password twice gives two different
            // stored strings.
            byte[] salt = RandomNumberGenerator.GetBytes(16);
            byte[] hash = DeriveHash(password, salt);
            // Bytes 0-15 hold the salt and bytes 16-47 the 32-byte hash. Base64 of 48 bytes is 64
            // characters with no padding.
            byte[] stored = new byte[48];
            salt.CopyTo(stored, 0);
            hash.CopyTo(stored, 16);
            return Convert.ToBase64String(stored);
        }
        /// <summary>
        /// 判断密码与存下的散列是否相符
        /// </summary>
        private static bool VerifyPassword(string password, string storedPassword)
        {
            // The input must be the form written by HashPassword. A string that is not Base64
            // throws FormatException, and fewer than 16 decoded bytes make the slice below throw.
            byte[] stored = Convert.FromBase64String(storedPassword);
            byte[] hash = DeriveHash(password, stored[..16]);
            // FixedTimeEquals compares in time that does not depend on where the bytes differ. It
            // returns false when the lengths differ, for example when the decoded data is longer
            // than 48 bytes.
            return CryptographicOperations.FixedTimeEquals(hash, stored[16..]);
        }
        /// <summary>
        /// 由密码和盐算出 32 字节的 PBKDF2 散列，存入和校验共用
        /// </summary>
        private static byte[] DeriveHash(string password, byte[] salt)
        {
            // Storing and verifying both use this one method, so they share the 100000 iterations,
            // SHA-256 and 32-byte length. Changing any of these makes existing stored values fail
            // to verify.
            return Rfc2898DeriveBytes.Pbkdf2(password, salt, 100000, HashAlgorithmName.SHA256, 32);
        }
        
    }
}
