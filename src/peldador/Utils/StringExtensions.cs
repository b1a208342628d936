/*
 * String helpers for extensions, slash styles in paths, capitalisation and lines split on
 * Constants.NewLine.
 */
using UnityEngine;
using System;
using System.Text;

namespace peldador.Utils
{
	public static class StringExtensions
	{
		public static string WithExtension(this string @string, string @extension)
		{
			// Any dot in the extension means it is appended as given. So "file" with "png" or with
			// ".png" both give "file.png".
			if (@extension.Contains("."))
			{
				return @string + @extension;
			}
			else
			{
				return string.Format("{0}.{1}", @string, @extension);
			}
		}
		
		public static string RemoveExtension(this string @string)
		{
			int lastDotIdx = @string.LastIndexOf('.');
			// Cuts at the last dot, so "a.b.c" gives "a.b". A string with no dot is returned
			// unchanged.
			return lastDotIdx < 0 ? @string : @string.Substring(0, lastDotIdx);
		}
		
		public static string ToResourcesFilePath(this string @string)
		{
			return @string.Replace("\\", "/");
		}
		
		public static string ToAssetFilePath(this string @string)
		{
			return @string.Replace("/", "\\");
		}
		
		public static string FirstLetterCapital(this string @string)
		{
			string lowerCaseString = @string.ToLowerInvariant();
			// Needs at least one character, because indexing an empty string throws. "hELLO"
			// becomes "Hello".
			char firstLetter = char.ToUpperInvariant(@string[0]);
			string capitalizedString = firstLetter.ToString();
			if (lowerCaseString.Length > 1)
			{
				capitalizedString += lowerCaseString.Substring(1);
			}
			return capitalizedString;
		}
		
		public static int GetNumberOfLines(this string @string)
		{
			// Empty entries are dropped, so blank lines are not counted and an empty string has 0
			// lines.
			return @string.GetLines(StringSplitOptions.RemoveEmptyEntries).Length;
		}
		
		public static string[] GetLines(this string @string, StringSplitOptions options)
		{
        	return @string.Split(new char[] { Constants.NewLine }, options);	
		}
		
		public static string ConcatenateWithLineBreaks(params string[] values)
		{
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < values.Length; i++)
			{
				builder.Append(values[i]);
				// The separator goes only between values: ("a","b") gives "a", newline, "b". No
				// values gives an empty string.
				if (i < values.Length - 1)
				{
					builder.Append(Constants.NewLine);
				}
			}
			return builder.ToString();
		}
	}
}
