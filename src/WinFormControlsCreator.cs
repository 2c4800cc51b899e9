/*
 * Rebuilds an XML data-binding control list that lives under a folder in the user's roaming
 * application data. The constructor ensures the file exists, seeding it from an embedded resource
 * if needed, and loads it into a lazily built DataSet. For each DataType row, it replaces the
 * child BindableControlInfo rows with entries from a second embedded list, filtered by appNames.
 * It then renames the old file to a .bak copy and writes the updated data.
 */
using System;
using System.Reflection;
using System.IO;
using System.Data;
using System.Collections;

namespace ToolBoxCreator {
	public class WinFormControlsCreator {
		/// <summary>
		/// Substrings searched for inside candidate assembly names by CheckAssembly.
		/// </summary>
		ArrayList appNames;
		string GetVSFilePathName(string vs) { return ControlsVSPath + vs; }
		string _controlsFilePath = string.Empty; 
		public WinFormControlsCreator(string vs, bool remove, ArrayList appNames) { 
			_controlsFilePath = GetVSFilePathName(vs);
			if(Directory.Exists(this._controlsFilePath)) {
				// Everything after this, including the file names, sits in this subfolder, so the
				// append must happen before CreateWinFormControlsFile runs.
				this._controlsFilePath += @"\DataBindingSetting";
				CreateWinFormControlsFile();
				// A loaded file without a DataType table ends the constructor here, so nothing is
				// backed up or rewritten.
				if(TypeTable == null) return;
				this.appNames = appNames;
				for(int i = 0; i <TypeTable.Rows.Count; i++ ) {
					AddDXEditors(TypeTable.Rows[i], !remove);
				}
				// File.Move throws when the destination already exists, so any earlier backup is
				// removed first.
				if(File.Exists(this.ControlsFileNameBak))
					File.Delete(ControlsFileNameBak);
				File.Move(ControlsFileName, ControlsFileNameBak);
				this.EditorsDataSet.WriteXml(ControlsFileName, XmlWriteMode.IgnoreSchema);
			}
		}
		#region Own data
		string ControlsFilePath { get { return _controlsFilePath; } }
		string ControlsVSPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\"; } }
		string ControlsFileName { get { return ControlsFilePath + @"\WinFormControls.xml"; } }
		string ControlsFileNameBak { get { return ControlsFilePath + @"\WinFormControls.bak"; } }
		DataSet fieldEditorsDataSet;
		/// <summary>
		/// Loaded once from disk on first access; later reads and the final write all use this one
		/// instance.
		/// </summary>
		DataSet EditorsDataSet { 
			get { 
				if(fieldEditorsDataSet == null) {
					fieldEditorsDataSet = new DataSet();
					if(File.Exists(ControlsFileName))
						fieldEditorsDataSet.ReadXml(ControlsFileName);
				}
				return fieldEditorsDataSet; 
			} 
		}
		DataView fieldInfoDataView;
		DataView InfoDataView { 
			get { 
				if(fieldInfoDataView == null)
					fieldInfoDataView = EditorsDataSet.DefaultViewManager.CreateDataView(InfoTable);
				return fieldInfoDataView; 
			} 
		}
		DataTable TypeTable { get { return EditorsDataSet.Tables["DataType"]; } }
		DataTable InfoTable { get { return EditorsDataSet.Tables["BindableControlInfo"]; } }
		DataRelation InfoRelation { get { return EditorsDataSet.Relations[0]; } }
		#endregion
		#region DX Data
		DataSet fieldEditorsDataSetDX;
		DataSet EditorsDataSetDX {
			get {
				if(fieldEditorsDataSetDX == null) {
					fieldEditorsDataSetDX = new DataSet();
					Stream str = Assembly.GetExecutingAssembly().GetManifestResourceStream("ToolBoxCreator.dxControls.xml");
					fieldEditorsDataSetDX.ReadXml(str);
				}
				return fieldEditorsDataSetDX;
			}
		}
		DataTable TypeTableDX { get { return EditorsDataSetDX.Tables["DataType"]; } }
		DataRelation InfoRelationDX { get { return EditorsDataSetDX.Relations[0]; } }
		#endregion
		bool ContainsText(ArrayList arr, string name) {
			for(int i = 0; i < arr.Count; i++) {
				object[] items = arr[i] as object[];
				if(items == null)
					return true;
				if(name.Equals(items[0]))
					return true;
			}
			return false;
		}
		DataRow[] GetRowsByKey(string key) {
			// Only the first DataType row whose Name matches is used; null means the key is
			// absent, which callers treat as nothing to add.
			foreach(DataRow rule in TypeTableDX.Rows) {
				if(key.Equals(rule["Name"])) {
					return rule.GetChildRows(InfoRelationDX);
				}
			}
			return null;
		}
		void AddDXEditorsFromSource(ArrayList arr, string key, object rowKey) {
			DataRow[] rows = GetRowsByKey(key);
			if(rows == null) return;
			string prevBuildNumber = "v23.2";
			for(int i = 0; i < rows.Length; i++) {
				DataRow row = rows[i];
				// The stored assembly name is a format string, so "X.{0}.Y" becomes "X.v23.2.Y".
				string assemblyName = string.Format(row["AssemblyName"].ToString(), prevBuildNumber);
				if(!CheckAssembly(assemblyName)) continue;
				object[] values = new object[InfoTable.Columns.Count];
				values[InfoTable.Columns["Name"].Ordinal] = row["Name"];
				values[InfoTable.Columns["Type"].Ordinal] = row["Type"];
				values[InfoTable.Columns["DataType_ID"].Ordinal] = rowKey;
				values[InfoTable.Columns["AssemblyName"].Ordinal] = assemblyName;
				arr.Add(values);
			}
		}
		/// <summary>
		/// Accepts the name only if some non-null entry of appNames occurs inside it after the
		/// first character.
		/// </summary>
		bool CheckAssembly(object obj) {
			if(obj == null) return false;
			string assemblyName = obj.ToString();
			foreach(object name in appNames) {
				if(name != null && assemblyName.IndexOf(name.ToString()) > 0)
					return true;
			}
			return false;
		}
		/// <summary>
		/// When addEditors is false, no replacement rows are collected, so the loop below simply
		/// removes the marker rows.
		/// </summary>
		void AddDXEditors(DataRow currentRow, bool addEditors) {
			if(currentRow == null) return;
			object rowKey = currentRow["DataType_Id"];
			ArrayList rowsToAdd = new ArrayList();
			// Replacement rows are collected before the existing ones, so a kept row whose first
			// column matches an added name is dropped rather than duplicated.
			if(addEditors) AddDXEditorsFromSource(rowsToAdd, currentRow["Name"].ToString(), rowKey);
			DataRow[] rows = currentRow.GetChildRows(InfoRelation);
			for(int i = 0; i < rows.Length; i++) {
				// Items 0 and 1 are the first two columns. Rows whose second column contains the
				// marker text are always discarded.
				if(rows[i].ItemArray[1].ToString().IndexOf("DevExpress") == -1 && !ContainsText(rowsToAdd, rows[i].ItemArray[0].ToString()))
					rowsToAdd.Add(rows[i].ItemArray);
				// Every child row is deleted, and the survivors are re-added from their copied
				// values below.
				rows[i].Delete();
			}
			for(int i = 0; i < rowsToAdd.Count; i++) {
				InfoTable.Rows.Add((object[])rowsToAdd[i]);
			}
		}
		void CreateWinFormControlsFile() {
			if(!Directory.Exists(this.ControlsFilePath))
				Directory.CreateDirectory(this.ControlsFilePath);
			// An existing file is left as it is; only a missing one is seeded from the embedded
			// copy.
			if(!File.Exists(this.ControlsFileName)) {
				using(System.IO.Stream str = Assembly.GetExecutingAssembly().GetManifestResourceStream("ToolBoxCreator.WinFormControls.xml")) {
					int streamLength = (int)str.Length;
					using(BinaryReader reader = new BinaryReader(str)) {
						byte[] bytes = reader.ReadBytes(streamLength);
						using(FileStream fStr = new FileStream(this.ControlsFileName, FileMode.CreateNew)) {
							using(BinaryWriter writer = new BinaryWriter(fStr)) {
								writer.Write(bytes);
								return;
							}
						}
					}
				}
			}
		}
	}
}
