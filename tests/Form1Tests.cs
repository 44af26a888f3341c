using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Xunit.Runner.InProc.SystemConsole;

namespace oledb_access
{
	public class Form1Tests
	{
		// xunit's own entry point, less the check that it leaves on the thread pool as the tests end:
		// Mono can abort that check inside a class initializer as the process exits, and then crashes.
		public static int Main(string[] args)
		{
			using (var objRunner = new ConsoleRunner(args)) {
				return objRunner.EntryPoint().GetAwaiter().GetResult();
			}
		}

		// Runs Form1.Main, hands its window to the job once the message loop runs, then closes it.
		private static void RunMain(Action<Form> job)
		{
			Exception objError = null;
			var objTimer = new Timer();
			objTimer.Tick += (sender, e) => {
				objTimer.Stop();
				var objForm = Application.OpenForms[0];
				try {
					job(objForm);
				} catch (Exception Ex) {
					objError = Ex;
				}
				objForm.Close();
			};
			objTimer.Start();
			Form1.Main();
			if (objError != null) {
				throw objError;
			}
		}

		[Fact]
		public void MainShowsTheWindow()
		{
			RunMain(objForm => {
				Assert.True(objForm.Visible);
				Assert.Equal("How to access a DataBase", objForm.Text);
				Assert.Equal("Open Access DataBase", objForm.Controls["Button1"].Text);
				Assert.IsType<DataGrid>(objForm.Controls["DataGrid1"]);
			});
		}

		// The focus moves from the grid to the button first, as a real click does.
		[Fact]
		public void ButtonShowsTable1InTheGrid()
		{
			RunMain(objForm => {
				objForm.Controls["DataGrid1"].Focus();
				objForm.Controls["Button1"].Focus();
				((Button) objForm.Controls["Button1"]).PerformClick();
				var objTable = (DataTable) ((DataGrid) objForm.Controls["DataGrid1"]).DataSource;
				Assert.Equal(new[] {"ID", "Name"}, new[] {objTable.Columns[0].ColumnName, objTable.Columns[1].ColumnName});
				Assert.Equal(new object[] {"1", "Alice"}, objTable.Rows[0].ItemArray);
				Assert.Equal(new object[] {"3", "Carol"}, objTable.Rows[2].ItemArray);
				Assert.Equal(3, objTable.Rows.Count);
			});
		}

		[Fact]
		public void MissingFileShowsAMessageBox()
		{
			var sPath = Path.Combine(Application.StartupPath, "access_net.mdb");
			File.Move(sPath, sPath + ".away");
			try {
				RunMain(objForm => {
					Form objBox = null;
					var objTimer = new Timer();
					objTimer.Tick += (sender, e) => {
						objTimer.Stop();
						objBox = Application.OpenForms[1];
						objBox.Close();
					};
					objTimer.Start();
					((Button) objForm.Controls["Button1"]).PerformClick();
					objTimer.Stop();
					Assert.NotNull(objBox);
					Assert.Equal(0, ((DataTable) ((DataGrid) objForm.Controls["DataGrid1"]).DataSource).Rows.Count);
				});
			} finally {
				File.Move(sPath + ".away", sPath);
			}
		}
	}
}
