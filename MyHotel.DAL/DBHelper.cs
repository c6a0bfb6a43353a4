/*
 * Runs SQL Server commands through one shared SqlConnection that is created and opened on first
 * use and reused by every caller in the process. Each of the four execute methods gets that
 * connection from the Connection property, builds a SqlCommand, attaches the optional parameters
 * and runs it. ExecuteNonQuery, ExecuteGetDataTable and ExecuteScalar close the connection in a
 * finally block. GetReader leaves it open so the returned reader can still fetch rows. The next
 * read of Connection reopens it if it is closed.
 */
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using System.Configuration;
namespace MyHotel.DAL
{
   public static class DBHelper
    {
       /// <summary>
       /// 创建并打开对象连接
       /// </summary>
       private static SqlConnection connection;

       /// <summary>
       /// Returns the shared connection opened. On first use it builds it from the config
       /// connection string named SqlConnection. It reopens it after the methods below have closed
       /// it. A Broken connection is closed first so Open can run again. Any other state is
       /// returned as it is.
       /// </summary>
       public static SqlConnection Connection
       {
           get
           {
               #region Code
               if (connection == null)
               {
                   connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SqlConnection"].ConnectionString);
                   connection.Open();
               }
               else if (connection.State == ConnectionState.Closed)
               {
                   connection.Open();
               }
               else if (connection.State == ConnectionState.Broken)
               {
                   connection.Close();
                   connection.Open();
               }
               return connection;
               #endregion
           }
       }
       /// <summary>
       /// 执行增删改SQL语句
       /// </summary>
       /// <param name="commandText">SQL语句</param>
       /// <param name="commandType">语句类型</param>
       /// <param name="para">参数</param>
       public static int ExecuteNonQuery(string commandText, CommandType commandType, SqlParameter[] para)
       {
           #region Code
           //1.创建一个命令对象
           SqlCommand cmd = new SqlCommand();
           //2.设置命令对象
           cmd.Connection = Connection;
           cmd.CommandText = commandText;
           cmd.CommandType = commandType;
           //3.加参数
           try
           {
               if (para != null)
               {
                   cmd.Parameters.AddRange(para);
               }
               // The affected row count is what the service classes test with result > 0 to decide
               // success.
               return cmd.ExecuteNonQuery();
           }
           finally
           {
               // The field and cmd.Connection are the same object, because Connection always
               // returns the field. This runs even when the command throws, so the next call
               // reopens the connection.
               connection.Close();
           }
           #endregion
       }
       /// <summary>
       /// 得到一个表
       /// </summary>
       /// <param name="commandText">SQL语句</param>
       /// <param name="commandType">语句类型</param>
       /// <param name="para">参数</param>
       public static DataTable ExecuteGetDataTable(string commandText, CommandType commandType, SqlParameter[] para)
       {
           #region Code
           //1.创建一个命令对象
           SqlCommand cmd = new SqlCommand();
           //2.设置命令对象
           cmd.Connection = Connection;
           cmd.CommandText = commandText;
           cmd.CommandType = commandType;
           //3.加参数
           try
           {
               if (para != null)
               {
                   cmd.Parameters.AddRange(para);
               }
               //4.创建适配器
               SqlDataAdapter adapter = new SqlDataAdapter(cmd);
               //5.执行,得到结果
               DataTable dt = new DataTable();
               // Fill reads every result row into dt before returning, which is why the connection
               // can be closed right after. With no matching rows, dt holds zero rows.
               adapter.Fill(dt);
               //6.返回
               return dt;
           }
           finally
           {
               connection.Close();
           }

           #endregion
       }
       /// <summary>
       /// 得到一个reader
       /// </summary>
       /// <param name="commandText">SQL语句</param>
       /// <param name="commandType">语句类型</param>
       /// <param name="para">参数</param>
       public static SqlDataReader GetReader(string commandText, CommandType commandType, SqlParameter[] para)
       {
           #region Code
           //1.创建一个命令对象
           SqlCommand cmd = new SqlCommand();
           //2.设置命令对象
           cmd.Connection = Connection;
           cmd.CommandText = commandText;
           cmd.CommandType = commandType;
           //3.加参数
           if (para != null)
           {
               cmd.Parameters.AddRange(para);
           }
           //4.执行
           return cmd.ExecuteReader();
           #endregion
       }
       /// <summary>
       /// 得到第一行第一列的对象
       /// </summary>
       /// <param name="commandText">SQL语句</param>
       /// <param name="commandType">语句类型</param>
       /// <param name="para">参数</param>
       public static object ExecuteScalar(string commandText, CommandType commandType, SqlParameter[] para)
       {
           #region Code
           //1.创建一个命令对象
           SqlCommand cmd = new SqlCommand();
           //2.设置命令对象
           cmd.Connection = Connection;
           cmd.CommandText = commandText;
           cmd.CommandType = commandType;
           //3.加参数
           try
           {

               if (para != null)
               {
                   cmd.Parameters.AddRange(para);
               }
               //4.执行
               return cmd.ExecuteScalar();
           }
           finally
           {
               connection.Close();
           }
           #endregion
       }
    }
}
