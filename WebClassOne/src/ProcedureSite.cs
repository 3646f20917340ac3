/*
 * Runs two stored procedures through connections built from the connection string in the base
 * DBclass's static myConn. One loads an author's articles into a DataSet, the other deletes an
 * article by id. Each call opens and disposes its own connection, so calls share no open
 * connection and may come in any order.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web;
using DBclass;
namespace WebClassOne
{
	public class ProcedureSite:DBclass.DBclass
	{
		public ProcedureSite()
		{
		}
		public DataSet Article_List(string tablename,string ArticleAuthorA)
		{
			DataSet myDs=new DataSet();
			using(SqlConnection myConn=new SqlConnection(DBclass.DBclass.myConn.ConnectionString))
			{
	    		myConn.Open();
				SqlDataAdapter myDa= new SqlDataAdapter();
			    SqlCommand myCommand = new  SqlCommand("P_Article_List",myConn);
				myCommand.CommandType = CommandType.StoredProcedure; 
				SqlParameter Param_sp_Name =new SqlParameter("@ArticleAuthor",System.Data.SqlDbType.NVarChar,20);
				Param_sp_Name.Value=ArticleAuthorA; 
				myCommand.Parameters.Add(Param_sp_Name);
				myDa.SelectCommand=myCommand;
				// Stores the rows under the caller's tablename, so callers read them through
				// myDs.Tables[tablename].
				myDa.Fill(myDs,tablename);
				myConn.Close();
			}
			return myDs;
		}
		public int Article_List_Del(int ArticleIdA)
		{
			int result;
			using(SqlConnection myConn=new SqlConnection(DBclass.DBclass.myConn.ConnectionString))
			{
			    SqlCommand myCommand = new  SqlCommand("P_Article_List_Delete",myConn);
				myCommand.CommandType = CommandType.StoredProcedure; 
				SqlParameter Param_sp_Name =new SqlParameter("@ArticleId",System.Data.SqlDbType.Int,4);
				Param_sp_Name.Value=ArticleIdA; 
				myCommand.Parameters.Add(Param_sp_Name);
				myConn.Open();
				// Returns the affected-row count the server reports for the delete procedure.
				result=myCommand.ExecuteNonQuery();
				myConn.Close();
			}
			return result;
		}
	}
}
