using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Reads the plain CSV files that ship with the game (the text file, the asset data): one row a line,
/// a cell holding a comma, a quote or a line break quoted, with quotes doubled; blank lines are skipped.
/// The first row names the columns.
/// </summary>
public static class CsvReader
{
	/// <summary>The rows of the file, the header row first.</summary>
	public static List<string[]> ReadFile(string path)
	{
		return ReadRows(File.ReadAllText(path, Encoding.UTF8));
	}

	public static List<string[]> ReadRows(string csv)
	{
		List<string[]> rows = new List<string[]>();
		List<string> cells = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < csv.Length; i++)
		{
			char c = csv[i];
			if (quoted)
			{
				if (c == '"' && i + 1 < csv.Length && csv[i + 1] == '"')
				{
					cell.Append('"');
					i++;
				}
				else if (c == '"')
				{
					quoted = false;
				}
				else
				{
					cell.Append(c);
				}
			}
			else if (c == '"')
			{
				quoted = true;
			}
			else if (c == ',')
			{
				cells.Add(cell.ToString());
				cell.Length = 0;
			}
			else if (c == '\n' || c == '\r')
			{
				if (c == '\r' && i + 1 < csv.Length && csv[i + 1] == '\n')
				{
					i++;
				}
				EndRow(rows, cells, cell);
			}
			else if (c != '\uFEFF')
			{
				cell.Append(c);
			}
		}
		EndRow(rows, cells, cell);
		return rows;
	}

	static void EndRow(List<string[]> rows, List<string> cells, StringBuilder cell)
	{
		cells.Add(cell.ToString());
		cell.Length = 0;
		if (cells.Count > 1 || cells[0].Length > 0)
		{
			rows.Add(cells.ToArray());
		}
		cells.Clear();
	}
}
