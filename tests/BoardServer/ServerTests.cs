using System;
using System.Data;
using System.Linq;
using BoardServer;
using Xunit;

namespace Tests.BoardServerTests
{
	public class ServerTests
	{
		private static string[] Names(DataTable table)
		{
			return table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray();
		}

		[Fact]
		public void StatementsAreRecordedAndAnsweredFromSeededRowsMatchingTheirParameters()
		{
			Server server = new Server();
			DataTable statuses = server.LoadSQL("Exec dbo.eb_GetAvailableStatuses @OrganizationSys=1, @UserSys=7, @StatusSys=NULL").Tables[0];
			Assert.Equal(new object[] { "In", "Out", "Lunch, back soon" }, statuses.Rows.Cast<DataRow>().Select(r => r["Status"]).ToArray());
			Assert.Equal(DBNull.Value, statuses.Rows[0]["DefaultReturnTimeDuration"]);
			Assert.Empty(server.LoadSQL("EXEC eb_GetAvailableStatuses @OrganizationSys=2").Tables[0].Rows);

			DataTable users = new DataTable();
			users.Columns.Add("Name", typeof(string));
			users.Columns.Add("Active", typeof(bool));
			users.Columns.Add("LastUpdated", typeof(DateTime));
			users.Rows.Add("O'Neil; Jr", true, new DateTime(2024, 1, 2));
			users.Rows.Add("Smith", true, new DateTime(2024, 1, 1));
			users.Rows.Add("O'Neil; Jr", false, new DateTime(2024, 1, 3));
			server.AddTable("eb_GetUsers", users);
			string batch = "exec dbo.eb_GetUsers 1, @Name=N'O''Neil; Jr', @Active=1, @ContactLastUpdated='2024-01-01 12:00:00';EXEC eb_GetUsers @Name='Smith'\nEXEC dbo.eb_Unknown 5";
			DataSet answer = server.LoadSQL(batch);
			Assert.Equal(2, answer.Tables.Count);
			Assert.Equal(new[] { "O'Neil; Jr" }, Names(answer.Tables[0]));
			Assert.Equal(new[] { "Smith" }, Names(answer.Tables[1]));

			server.Table("eb_GetUsers", 0).Rows[1]["LastUpdated"] = new DateTime(2024, 2, 1);
			Assert.Equal(new[] { "Smith", "O'Neil; Jr" }, Names(server.LoadSQL("Exec eb_GetUsers @StatusLastUpdated='2024-01-02 00:00:00'").Tables[0]));
			Assert.Empty(server.LoadSQL("Exec dbo.eb_Unknown").Tables);
			Assert.Equal(5, server.Statements.Count);
			Assert.Equal(batch, server.Statements[2]);
		}
	}
}
