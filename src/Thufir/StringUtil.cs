/*
 * String helpers for Spellchecker: each takes a position and widens it in both directions to the
 * surrounding sentence or word.
 */
using System;

namespace Thufir
{
	public class StringUtil
	{
		public StringUtil()
		{
		}

		public static string getSentence( ref string src, int middle )
		{
			int beginIndex = middle;
			int endIndex = middle + 1;
			// Positions in the last two characters give an empty result. For example, in "Hi. Teh
			// cat." position 6 scans back to the '.' at 2 and forward to the '.' at 11, returning
			// "Teh cat".
			if ( endIndex >= src.Length - 1 ) return "";
			while ( beginIndex >= 0 )
			{
				if ( src[beginIndex] == '.' || src[beginIndex] == '\r' ) break;
				else if ( src[beginIndex] == '\n' ) break;
				else beginIndex--;
			}
			while ( endIndex < src.Length )
			{
				if ( src[endIndex] == '.' || src[endIndex] == '\r' || src[endIndex] == '\n' ) break;
				else endIndex++;
			}
			return src.Substring( beginIndex+1, endIndex - beginIndex - 1 ).Trim();
		}

		public static string getWord( ref string src, int middle )
		{
			int beginIndex = middle;
			int endIndex = middle + 1;
			if ( endIndex >= src.Length - 1 ) return "";
			while ( beginIndex >= 0 )
			{
				if ( Char.IsWhiteSpace( src[beginIndex] ) ) break;
				else beginIndex--;
			}
			while ( endIndex <= src.Length - 1 )
			{
				if ( Char.IsWhiteSpace( src[endIndex] ) ) break;
				else endIndex++;
			}
			return src.Substring( beginIndex + 1, endIndex - beginIndex - 1 );
		}

	}
}
