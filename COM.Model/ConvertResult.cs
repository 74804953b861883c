using System;
using System.Collections.Generic;

using System.Data;

namespace COM.Model
{
	public class ConvertResult
	{
		public static List<NewsList> ToNoticeInfoList(DataTable dt)
		{
			List<NewsList> item = new List<NewsList>();
			if (dt != null && dt.Rows.Count > 0)
			{
				foreach (DataRow row in dt.Rows)
				{
					NewsList val = new NewsList();

					val.Id = (dt.Columns.Contains("Id") ? Convert.ToInt64(row["Id"]) : (-1));
					val.MarketId = ((dt.Columns.Contains("MarketId") && (row["MarketId"] != null)) ? row["MarketId"].ToString() : string.Empty);
					val.MarketName = ((dt.Columns.Contains("MarketName") && (row["MarketName"] != null)) ? row["MarketName"].ToString() : string.Empty);
					val.NoticeCode = ((dt.Columns.Contains("NoticeCode") && (row["NoticeCode"] != null)) ? row["NoticeCode"].ToString() : string.Empty);
					val.NoticeStatus = ((dt.Columns.Contains("NoticeStatus") && (row["NoticeStatus"] != null)) ? row["NoticeStatus"].ToString() : string.Empty);
					val.NoticeTitle = ((dt.Columns.Contains("Title") && (row["Title"] != null)) ? row["Title"].ToString() : string.Empty);
					val.NoticeType = ((dt.Columns.Contains("NoticeType") && (row["NoticeType"] != null)) ? row["NoticeType"].ToString() : string.Empty);
					val.GmtModify = ((dt.Columns.Contains("GmtModify") && (row["GmtModify"] != null)) ? row["GmtModify"].ToString() : string.Empty);

					item.Add(val);
				}
			}

			return item;
		}

	}

}
