/*
 * Keeps per-row image counts and attachment names for whichever table and key column the caller
 * names, so one set of methods serves several content tables. Table and column names pass through
 * SqlName before they go into the SQL, while the row id is an int.
 */
using System;
using System.Web;
using System.Data;
using DBclass;

namespace WebClassOne
{
	public class AboutFileUp:DBclass.DBclass
	{	

		public AboutFileUp()
		{
			OpenDebug(HttpContext.Current.Response.Output);
		}

		/// <summary>
		/// Wraps an identifier in brackets and doubles any closing bracket, so a]b becomes [a]]b].
		/// A null value throws.
		/// </summary>
		private static string SqlName(string value)
		{
			return "["+value.Replace("]","]]")+"]";
		}

		#region 图片增加
		public DataSet NewsListD(int NewsIdA,string tablename,string tablefield)
		{
			string strsql="Select "+SqlName(tablefield)+",JpgImages from "+SqlName(tablename)+"  where "+SqlName(tablefield)+"="+NewsIdA+" ";
			// The DataSet table is named with the raw tablename, not the bracketed form.
			return ExecuteSqlDs(strsql,tablename);
		}
		public int NewsListImages(int NewsIdA,string tablename,string tablefield)
		{
			int n=0;
			// Changes the stored count in place by one per call; NewsListImagesU does the reverse.
			string strsql="update "+SqlName(tablename)+"  set JpgImages=JpgImages+1"; 
			strsql+=" where "+SqlName(tablefield)+"="+NewsIdA+"";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}

		public int NewsListImagesU(int NewsIdA,string tablename,string tablefield)
		{
			int n=0;
			string strsql="update "+SqlName(tablename)+" set JpgImages=JpgImages-1"; 
			strsql+=" where "+SqlName(tablefield)+"="+NewsIdA+"";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}

		#endregion
	
		#region 附件上传
		public DataSet NewsListF(int NewsIdA,string tablename,string tablefield)
		{
			string strsql="Select "+SqlName(tablefield)+",AboutFile from "+SqlName(tablename)+"  where "+SqlName(tablefield)+"="+NewsIdA+" ";
			return ExecuteSqlDs(strsql,tablename);
		}
		public int NewsListFile(int NewsIdA,string tablename,string tablefield,string AboutFileA)
		{
			int n=0;
			string strsql="update "+SqlName(tablename)+"  set AboutFile='"+SqlText.Escape(AboutFileA)+"'"; 
			strsql+=" where "+SqlName(tablefield)+"="+NewsIdA+"";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}
		public int NewsListFileE(int NewsIdA,string tablename,string tablefield)
		{
			int n=0;
			// Clearing stores an empty string, not NULL.
			string strsql="update "+SqlName(tablename)+"  set AboutFile='' "; 
			strsql+=" where "+SqlName(tablefield)+"="+NewsIdA+"";
			n=ExecuteSql(strsql);
			if(n==1)
			{
				return 1;
			}
			else
			{
				return 0;
			}		
		}

		#endregion
	}
}
