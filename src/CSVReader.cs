using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Reads csvFile into grid[row, column]. The second dimension is one wider than the widest row,
/// so grid.GetUpperBound(1) is the column count.
/// </summary>
public class CSVReader : MonoBehaviour
{
	public static CSVReader CSVR;

	public TextAsset csvFile;
	public string[,] grid;

	void Awake()
	{
		CSVR = this;

		if (csvFile != null)
			grid = SplitCsvGrid(csvFile.text);
	}

	string[,] SplitCsvGrid(string csvText)
	{
		string[] lines = csvText.TrimEnd('\r', '\n').Split('\n');

		List<string[]> rows = new List<string[]>();
		int columns = 0;
		foreach (string line in lines)
		{
			string[] row = SplitCsvLine(line.TrimEnd('\r'));
			rows.Add(row);
			columns = System.Math.Max(columns, row.Length);
		}

		string[,] newGrid = new string[rows.Count, columns + 1];
		for (int r = 0; r < rows.Count; r++)
		{
			for (int c = 0; c < rows[r].Length; c++)
				newGrid[r, c] = rows[r][c];
		}

		return newGrid;
	}

	/// <summary>
	/// Splits one CSV line; a double-quoted field may hold commas, and "" inside it is one quote.
	/// </summary>
	public static string[] SplitCsvLine(string line)
	{
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool bInQuotes = false;

		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (c == '"')
			{
				if (bInQuotes && i + 1 < line.Length && line[i + 1] == '"')
				{
					field.Append('"');
					i++;
				}
				else
				{
					bInQuotes = !bInQuotes;
				}
			}
			else if (c == ',' && !bInQuotes)
			{
				fields.Add(field.ToString());
				field.Length = 0;
			}
			else
			{
				field.Append(c);
			}
		}
		fields.Add(field.ToString());

		return fields.ToArray();
	}
}
