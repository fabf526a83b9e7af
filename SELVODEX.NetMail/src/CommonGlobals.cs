using System;
using System.Diagnostics;

namespace SELVODEX.Common
{
	public class CommonGlobals
	{
		/// <summary>
		/// Decodes a list of strings carried in one string, its items separated by ';'.
		/// A null or empty string decodes to null.
		/// </summary>
		public static string[] DecodeStrings(string s) {
			if (String.IsNullOrEmpty(s)) {
				return null;
			}
			return s.Split(';');
		}

		public static void DbgPrint(string message) {
			Trace.WriteLine(message);
		}
	}
}
