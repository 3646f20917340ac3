using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace DBclass
{
	/// <summary>
	/// 数据库访问基类：连接取自 web.config 的 Cymevio.ConnectionString
	/// </summary>
	public class DBclass
	{
		/// <summary>
		/// Only this connection's string is used: NewConn builds a fresh connection from it for
		/// each call.
		/// </summary>
		public static SqlConnection myConn=new SqlConnection(ConfigurationSettings.AppSettings["Cymevio.ConnectionString"]);
		/// <summary>
		/// Until OpenDebug is called, error notices are discarded.
		/// </summary>
		private TextWriter debugWriter=TextWriter.Null;

		///<summary>
		///数据库出错时在这里提示；出错的详情（可能含SQL）只写到服务器的错误输出
		///</summary>
		public void OpenDebug(TextWriter writer)
		{
			debugWriter=writer;
		}

		private SqlConnection NewConn()
		{
			// A new connection per call, so concurrent requests never share one; pooling is left
			// to SqlClient.
			return new SqlConnection(myConn.ConnectionString);
		}

		private void Report(SqlException e)
		{
			// The page gets only a generic notice. The SQL error text goes to the server's error
			// stream.
			debugWriter.WriteLine("数据库错误");
			Console.Error.WriteLine("数据库错误："+e.Message);
		}

		///<summary>
		///执行SQL，返回影响的行数
		///</summary>
		public int ExecuteSql(string sql)
		{
			using(SqlConnection conn=NewConn())
			{
				try
				{
					conn.Open();
					return new SqlCommand(sql,conn).ExecuteNonQuery();
				}
				catch(SqlException e)
				{
					Report(e);
					// A database error returns 0, the same as zero rows affected. Only
					// SqlException is caught.
					return 0;
				}
			}
		}

		public DataSet ExecuteSqlDs(string sql,string tablename)
		{
			return ExecuteSqlDsReapter(sql,0,0,tablename);
		}

		///<summary>
		///取第start条起的max条记录（max为0时取全部）
		///</summary>
		public DataSet ExecuteSqlDsReapter(string sql,int start,int max,string tablename)
		{
			DataSet ds=new DataSet();
			using(SqlConnection conn=NewConn())
			{
				try
				{
					// Fill opens and closes the connection itself. start is zero-based and max 0
					// means all, e.g. start 20, max 10 gives records 21–30.
					new SqlDataAdapter(sql,conn).Fill(ds,start,max,tablename);
				}
				catch(SqlException e)
				{
					Report(e);
				}
			}
			// On error the DataSet is returned empty, not null, and may lack the named table.
			return ds;
		}

		public DataSet ExecuteSqlChannelReapter(string sql1,string sql2,string tablename1,string tablename2)
		{
			DataSet ds=new DataSet();
			using(SqlConnection conn=NewConn())
			{
				try
				{
					// If the first query fails, the second one is not run.
					new SqlDataAdapter(sql1,conn).Fill(ds,tablename1);
					new SqlDataAdapter(sql2,conn).Fill(ds,tablename2);
				}
				catch(SqlException e)
				{
					Report(e);
				}
			}
			return ds;
		}

		///<summary>
		///第一行第一列，没有或出错时为null
		///</summary>
		private object Scalar(string sql)
		{
			using(SqlConnection conn=NewConn())
			{
				try
				{
					conn.Open();
					object o=new SqlCommand(sql,conn).ExecuteScalar();
					// A NULL in the first column counts the same as no row.
					return o==DBNull.Value?null:o;
				}
				catch(SqlException e)
				{
					Report(e);
					return null;
				}
			}
		}

		///<summary>
		///返回第一行第一列的数值
		///</summary>
		public int ExecuteCount(string sql)
		{
			object o=Scalar(sql);
			return o==null?0:Convert.ToInt32(o);
		}

		///<summary>
		///有记录返回1，否则返回0
		///</summary>
		public int ExecScalar(string sql)
		{
			// A row whose first column is NULL also gives 0.
			return Scalar(sql)==null?0:1;
		}

		///<summary>
		///加上单引号的SQL字符串
		///</summary>
		public string str(string value)
		{
			// A null value becomes ''.
			return "'"+WebClassOne.SqlText.Escape(value??"")+"'";
		}
	}
}
