using System.Collections.Generic;
using System.Text;

/// <summary>
/// Reads CSV text whose first line names the columns: each following line becomes a row keyed by
/// column name. A field in double quotes may hold commas and line breaks, and "" stands for one
/// quote; blank lines are skipped.
/// </summary>
public class CSVReader
{
    public List<string> Headers { get; private set; }
    public List<Dictionary<string, string>> Rows { get; private set; }

    public CSVReader(string csv)
    {
        Headers = new List<string>();
        Rows = new List<Dictionary<string, string>>();

        // Null input is treated as empty text, which leaves Headers and Rows as empty lists rather
        // than null.
        List<List<string>> lines = Parse(csv ?? string.Empty);
        if (lines.Count == 0)
            return;

        // The header line fixes the columns. Extra cells on a row are dropped and missing ones
        // become empty strings. If a header name repeats, the later column's cell wins.
        Headers = lines[0];
        for (int i = 1; i < lines.Count; i++)
        {
            var row = new Dictionary<string, string>();
            for (int c = 0; c < Headers.Count; c++)
                row[Headers[c]] = c < lines[i].Count ? lines[i][c] : string.Empty;
            Rows.Add(row);
        }
    }

    static List<List<string>> Parse(string csv)
    {
        var lines = new List<List<string>>();
        var fields = new List<string>();
        var field = new StringBuilder();
        bool quoted = false;
        bool lineHasData = false;

        for (int i = 0; i < csv.Length; i++)
        {
            char ch = csv[i];
            if (quoted)
            {
                if (ch == '"')
                {
                    // Inside quotes, a doubled quote is one literal quote, and the index skips the
                    // second one. Any other quote only ends the quoted run, and the field
                    // continues, so a"b"c reads as abc.
                    if (i + 1 < csv.Length && csv[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else
                {
                    field.Append(ch);
                }
                continue;
            }

            switch (ch)
            {
                case '"':
                    quoted = true;
                    lineHasData = true;
                    break;
                case ',':
                    fields.Add(field.ToString());
                    field.Length = 0;
                    lineHasData = true;
                    break;
                // Carriage returns outside quotes are dropped, so CRLF and LF endings parse the
                // same. Inside quotes they are kept as data.
                case '\r':
                    break;
                case '\n':
                    EndLine(lines, ref fields, field, ref lineHasData);
                    break;
                default:
                    field.Append(ch);
                    lineHasData = true;
                    break;
            }
        }
        // Flushes a last line that has no trailing newline. After a trailing newline lineHasData
        // is already false, so no extra row is added.
        EndLine(lines, ref fields, field, ref lineHasData);
        return lines;
    }

    static void EndLine(List<List<string>> lines, ref List<string> fields, StringBuilder field, ref bool lineHasData)
    {
        // A line with nothing but carriage returns is not added. A line holding only "" counts as
        // data because the quote sets the flag, and it yields one empty field. For example, a,
        // gives ["a", ""].
        if (lineHasData)
        {
            fields.Add(field.ToString());
            lines.Add(fields);
        }
        fields = new List<string>();
        field.Length = 0;
        lineHasData = false;
    }
}
