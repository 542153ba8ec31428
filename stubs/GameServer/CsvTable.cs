// Stand-in for the game's server (not the real server): the CSV reader for the master data tables.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GameServer
{
	/// <summary>One data row of a CSV table, read by column name.</summary>
	public class CsvRow
	{
		private readonly string file;
		private readonly int lineNumber;
		private readonly Dictionary<string, int> columns;
		private readonly List<string> values;

		public CsvRow(string file, int lineNumber, Dictionary<string, int> columns, List<string> values)
		{
			this.file = file;
			this.lineNumber = lineNumber;
			this.columns = columns;
			this.values = values;
		}

		/// <summary>The cell of column name ("" when the row is shorter); the column must exist.</summary>
		public string GetString(string name)
		{
			int index;
			if (!this.columns.TryGetValue(name, out index))
			{
				throw new InvalidDataException(this.file + ": no column named " + name + ".");
			}
			return index < this.values.Count ? this.values[index] : string.Empty;
		}

		public int GetInt(string name)
		{
			string text = GetString(name).Trim();
			int value;
			if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				throw new InvalidDataException(this.file + " line " + this.lineNumber + ": column " + name + " is not an integer: \"" + text + "\".");
			}
			return value;
		}
	}

	/// <summary>
	/// Reads a CSV file: comma separated, fields may be quoted ("a, b", "say ""hi"""), a quoted field may
	/// span lines, a UTF-8 BOM is skipped, blank lines are skipped, lines starting with '#' before the
	/// header are comments (the server's own tables say what they are), the first other row names the
	/// columns.
	/// </summary>
	public static class CsvTable
	{
		public static List<CsvRow> Read(string path)
		{
			string text = File.ReadAllText(path);
			string file = Path.GetFileName(path);
			List<CsvRow> rows = new List<CsvRow>();
			Dictionary<string, int> columns = null;
			int position = 0;
			int lineNumber = 1;
			while (position < text.Length)
			{
				int rowLine = lineNumber;
				List<string> fields = ReadRecord(text, ref position, ref lineNumber);
				if (fields.Count == 1 && fields[0].Trim().Length == 0)
				{
					continue;
				}
				if (columns == null && fields[0].StartsWith("#", StringComparison.Ordinal))
				{
					continue;
				}
				if (columns == null)
				{
					columns = new Dictionary<string, int>(StringComparer.Ordinal);
					for (int i = 0; i < fields.Count; i++)
					{
						string name = fields[i].Trim();
						if (name.Length > 0 && !columns.ContainsKey(name))
						{
							columns.Add(name, i);
						}
					}
					continue;
				}
				rows.Add(new CsvRow(file, rowLine, columns, fields));
			}
			return rows;
		}

		private static List<string> ReadRecord(string text, ref int position, ref int lineNumber)
		{
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			if (position == 0 && text.Length > 0 && text[0] == '\uFEFF')
			{
				position = 1;
			}
			while (position < text.Length)
			{
				char c = text[position];
				if (quoted)
				{
					if (c == '"')
					{
						if (position + 1 < text.Length && text[position + 1] == '"')
						{
							field.Append('"');
							position += 2;
							continue;
						}
						quoted = false;
						position++;
						continue;
					}
					if (c == '\n')
					{
						lineNumber++;
					}
					field.Append(c);
					position++;
					continue;
				}
				if (c == '"')
				{
					quoted = true;
					position++;
					continue;
				}
				if (c == ',')
				{
					fields.Add(field.ToString());
					field.Length = 0;
					position++;
					continue;
				}
				if (c == '\r' || c == '\n')
				{
					position++;
					if (c == '\r' && position < text.Length && text[position] == '\n')
					{
						position++;
					}
					lineNumber++;
					break;
				}
				field.Append(c);
				position++;
			}
			fields.Add(field.ToString());
			return fields;
		}
	}
}
