/*
 * Renders a sequence as numbered lines, one item per line, under an optional header that shows the
 * row count; trailing newline characters are trimmed from the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class EnumerableExtensions
{
	public static string ToText<T>(this IEnumerable<T> source, string header = null, Func<T, string> renderer = null)
	{
		var index = 0;
		var result = new StringBuilder();
		renderer = renderer ?? (@object => @object.ToString());

		if (source != null)
		{
			// Count enumerates the source once before the rendering loop; 12 items give 2 digits
			// and the format "##".
			var count = source.Count();
			var digitsMaxCount = 0;
			while (count > 0)
			{
				count /= 10;
				digitsMaxCount++;
			}
            
            var format = new string('#', digitsMaxCount);
			foreach (var o in source)
			{
				// Null items print as "null" and don't advance the numbering, so the header's row
				// count leaves them out.
				result.AppendLine(o == null ? "null" : (++index).ToString(format) + ": " + renderer(o));
			}			
		}
		return (string.IsNullOrEmpty(header) ? result.ToString() :	$"{header} [rows: {index}]\n{result}").TrimEnd(Environment.NewLine.ToCharArray());
	}
}
