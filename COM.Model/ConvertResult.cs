/*
 * Turns a DataTable of notice rows into a list of NewsList objects, reading each column only when
 * the table has it and falling back to -1 for the Id and an empty string for text fields.
 */
using System;
using System.Collections.Generic;

using System.Data;

namespace COM.Model
{
	public class ConvertResult
	{
		public static List<NewsList> ToNoticeInfoList(DataTable dt)
		{
			List<NewsList> list = new List<NewsList>();
			// A null or empty table yields an empty list, never null.
			if (dt != null && dt.Rows.Count > 0)
			{
				foreach (DataRow row in dt.Rows)
				{
					NewsList news = new NewsList();

					// The Id falls back to -1 only when the table lacks an Id column.
					news.Id = (dt.Columns.Contains("Id") ? Convert.ToInt64(row["Id"]) : (-1));
					news.MarketId = ((dt.Columns.Contains("MarketId") && (row["MarketId"] != null)) ? row["MarketId"].ToString() : string.Empty);
					news.MarketName = ((dt.Columns.Contains("MarketName") && (row["MarketName"] != null)) ? row["MarketName"].ToString() : string.Empty);
					news.NoticeCode = ((dt.Columns.Contains("NoticeCode") && (row["NoticeCode"] != null)) ? row["NoticeCode"].ToString() : string.Empty);
					news.NoticeStatus = ((dt.Columns.Contains("NoticeStatus") && (row["NoticeStatus"] != null)) ? row["NoticeStatus"].ToString() : string.Empty);
					// The source column here is Title, not NoticeTitle.
					news.NoticeTitle = ((dt.Columns.Contains("Title") && (row["Title"] != null)) ? row["Title"].ToString() : string.Empty);
					news.NoticeType = ((dt.Columns.Contains("NoticeType") && (row["NoticeType"] != null)) ? row["NoticeType"].ToString() : string.Empty);
					news.GmtModify = ((dt.Columns.Contains("GmtModify") && (row["GmtModify"] != null)) ? row["GmtModify"].ToString() : string.Empty);

					list.Add(news);
				}
			}

			return list;
		}

	}

}
