using UnityEngine;

public static class StringExtensions
{
	public static string UnescapeXML(this string s)
	{
		if(string.IsNullOrEmpty(s))
		{
			return s;
		}
		
		string r = s;
		r = r.Replace("&apos;", "'");
		r = r.Replace("&quot;", "\"");
		r = r.Replace("&gt;", ">");
		r = r.Replace("&lt;", "<");
		// &amp; is replaced last so that "&amp;lt;" becomes "&lt;" and not "<".
		r = r.Replace("&amp;", "&");
		return r;
	}
}
