// Stand-in for the Windows-only Jet OLE DB provider, built where the build does not run on Windows:
// only the members Form1 calls. It hands the SQL text on to MDB Tools' mdb-sql (Debian's mdbtools),
// which reads the .mdb file; the password and the other keys of the connection string are not read.
using System.Diagnostics;
using System.IO;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal string sPath;

		public OleDbConnection(string strConnection) {
			foreach (string sPart in strConnection.Split(';')) {
				if (sPart.StartsWith("Data Source=")) {
					sPath = sPart.Substring(12).Replace('\\', Path.DirectorySeparatorChar);
				}
			}
		}

		public void Open() {
			if (! File.Exists(sPath)) {
				throw new FileNotFoundException("Could not find file '" + sPath + "'.");
			}
		}

		public void Close() {
		}
	}

	public class OleDbCommand
	{
		internal string sCmdSQL;
		internal OleDbConnection objConnection;

		public OleDbCommand(string strCommand, OleDbConnection objConnection) {
			sCmdSQL = strCommand;
			this.objConnection = objConnection;
		}

		public void Dispose() {
		}
	}

	public class OleDbDataAdapter
	{
		private OleDbCommand objCommand;

		public OleDbDataAdapter(OleDbCommand objCommand) {
			this.objCommand = objCommand;
		}

		// mdb-sql prints a blank line, the header, then a row a line, each ended by a newline and split by tabs;
		// it tells errors on stderr and still exits 0.
		public int Fill(DataSet objDataSet, string sTable) {
			var objInfo = new ProcessStartInfo("mdb-sql", "-F -P -d \"\t\" \"" + objCommand.objConnection.sPath + "\"");
			objInfo.UseShellExecute = false;
			objInfo.RedirectStandardInput = true;
			objInfo.RedirectStandardOutput = true;
			objInfo.RedirectStandardError = true;
			var objProcess = Process.Start(objInfo);
			objProcess.StandardInput.WriteLine(objCommand.sCmdSQL);
			objProcess.StandardInput.Close();
			var sOutput = objProcess.StandardOutput.ReadToEnd();
			var sError = objProcess.StandardError.ReadToEnd().Trim();
			objProcess.WaitForExit();
			if (sError != "") {
				throw new InvalidOperationException(sError);
			}
			var sLines = sOutput.Split('\n');
			var objTable = objDataSet.Tables.Add(sTable);
			foreach (string sColumn in sLines[1].Split('\t')) {
				objTable.Columns.Add(sColumn);
			}
			for (int i = 2; i < sLines.Length - 1; i++) {
				objTable.Rows.Add(sLines[i].Split('\t'));
			}
			return objTable.Rows.Count;
		}

		public void Dispose() {
		}
	}
}
