using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Data;
using System.Data.OleDb;

namespace oledb_access
{
	public class Form1 : System.Windows.Forms.Form
	{
		#region  Windows Form Designer generated code 

		public Form1() : base() {
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			// Bound from the start: Mono's DataGrid throws when the focus leaves a grid with no data source.
			DataGrid1.DataSource = new DataTable();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private System.Windows.Forms.Button _Button1;
		/// <summary>
		/// Moving the Click handler from the old button to the new one keeps exactly one
		/// subscription whenever the button is replaced.
		/// </summary>
		internal virtual System.Windows.Forms.Button Button1 {
			get {
				return _Button1;
			}
			set {
				if (_Button1 != null) {
					_Button1.Click -= Button1_Click;
				}
				_Button1 = value;
				if (_Button1 != null) {
					_Button1.Click += Button1_Click;
				}
			}
		}
		private System.Windows.Forms.DataGrid _DataGrid1;
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.DataGrid1 = new System.Windows.Forms.DataGrid();
			this.Button1 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize) this.DataGrid1).BeginInit();
			this.SuspendLayout();
			//
			//DataGrid1
			//
			this.DataGrid1.DataMember = "";
			this.DataGrid1.HeaderForeColor = SystemColors.ControlText;
			this.DataGrid1.Name = "DataGrid1";
			this.DataGrid1.Size = new Size(336, 176);
			this.DataGrid1.TabIndex = 0;
			//
			//Button1
			//
			this.Button1.Location = new Point(0, 176);
			this.Button1.Name = "Button1";
			this.Button1.Size = new Size(336, 23);
			this.Button1.TabIndex = 1;
			this.Button1.Text = "Open Access DataBase";
			//
			//Form1
			//
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(336, 198);
			this.Controls.AddRange(new Control[] {this.Button1, this.DataGrid1});
			this.Name = "Form1";
			this.Text = "How to access a DataBase";
			((System.ComponentModel.ISupportInitialize) this.DataGrid1).EndInit();
			this.ResumeLayout(false);
		}

		internal virtual System.Windows.Forms.DataGrid DataGrid1
		{
			get
			{
				return _DataGrid1;
			}
			set
			{
				_DataGrid1 = value;
			}
		}

		#endregion 
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread()] public static void Main()
		{
			Application.Run(new Form1());
		}

		private void Button1_Click(System.Object sender, System.EventArgs e)
		{
			string sCmdSQL = null;
			string sConnStr = null;
			// The file is looked up beside the executable, not in the current working directory,
			// so launching from another folder still finds it.
			var sPath = Application.StartupPath + "\\access_net.mdb";
			var sDbPassword = "<db-password>";
			sConnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sPath + ";Jet OLEDB:Database Password=" + sDbPassword + ";User ID=Admin;Persist Security Info=True";
			sCmdSQL = "SELECT * FROM Table1";
			OpenAccessFile(sConnStr, sCmdSQL);
		}


		private void OpenAccessFile(string strConnection, string strCommand)
		{
			OleDbConnection objConnection = null;
			OleDbCommand objCommand = null;
			OleDbDataAdapter objAdapter = null;
			try {
				// Open the connection
				objConnection = new OleDbConnection(strConnection);
				objConnection.Open();

				// Handle the Sql command
				objCommand = new OleDbCommand(strCommand, objConnection);

				// Control Adapter
				objAdapter = new OleDbDataAdapter(objCommand);

				// Create the sql and take a records set
				DataSet objDataSet = new DataSet();

				// Fill the dataset
				objAdapter.Fill(objDataSet, "Table1");

				// Binding the DataTable directly means the grid shows whatever columns the query
				// returns; the name must match the one passed to Fill.
				DataGrid1.DataSource = objDataSet.Tables["Table1"];

				objDataSet.Dispose();

			} catch (Exception Ex) {
				// Only the message is shown; the exception type and stack trace are not reported.
				Interaction.MsgBox(Ex.Message, MsgBoxStyle.OkOnly, null);
			} finally {
				// Dispose the command and the adapter, and close the connection, on every path
				if (objCommand != null) {
					objCommand.Dispose();
				}
				if (objAdapter != null) {
					objAdapter.Dispose();
				}
				if (objConnection != null) {
					objConnection.Close() ;
				}
			}
		}
	}
}
