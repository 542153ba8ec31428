using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// A master-data table: rows keyed by code, in code order. LoadFromField reads the table's CSV file from
/// the master data (a header row of column names, then one row a line, see CsvReader) and hands each row
/// to AddData.
/// </summary>
public abstract class TableBase<TTable, TData>
	where TTable : TableBase<TTable, TData>, new()
	where TData : DATA
{
	protected SortedList<int, TData> list = new SortedList<int, TData>();

	protected abstract void AddData(FieldReader reader);

	/// <summary>Adds a row under its code; a second row with the same code throws.</summary>
	protected void Add(TData data)
	{
		list.Add(data.code, data);
	}

	/// <summary>The row with the code, or null.</summary>
	public TData Get(int code)
	{
		TData data;
		return list.TryGetValue(code, out data) ? data : null;
	}

	/// <summary>Every row in code order.</summary>
	public List<TData> All()
	{
		return list.Values.ToList();
	}

	/// <summary>A table read from its file.</summary>
	public static TTable Load()
	{
		TTable table = new TTable();
		table.LoadFromField();
		return table;
	}

	/// <summary>Reads this table's file, MasterDataAsset.Folder/&lt;table class name&gt;.csv; a table without a
	/// file stays empty.</summary>
	public void LoadFromField()
	{
		string path = Path.Combine(MasterDataAsset.Folder, typeof(TTable).Name + ".csv");
		if (!File.Exists(path))
		{
			Debug.LogWarning("[MASTER DATA] no file for " + typeof(TTable).Name);
			return;
		}
		LoadFromField(File.ReadAllText(path, Encoding.UTF8));
	}

	/// <summary>Reads the rows of CSV text whose first row names the columns.</summary>
	public void LoadFromField(string csv)
	{
		FieldReader reader = new FieldReader();
		foreach (string[] cells in CsvReader.ReadRows(csv))
		{
			if (!reader.IsValidField())
			{
				reader.ReadField(cells);
				continue;
			}
			reader.SetLine(cells);
			AddData(reader);
		}
	}
}
