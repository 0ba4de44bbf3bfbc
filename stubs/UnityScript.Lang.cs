// Stand-in for UnityScript's runtime (UnityScript.Lang.dll): only the members that PK5_Data calls.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	// UnityScript's growable Array; sort() puts numbers in order of value
	public class Array
	{
		readonly List<object> items = new List<object>();

		public object this[int index] { get { return items[index]; } }

		public void push(object value)
		{
			items.Add(value);
		}

		public void sort()
		{
			items.Sort((a, b) => System.Convert.ToDouble(a).CompareTo(System.Convert.ToDouble(b)));
		}
	}

	public static class Extensions
	{
		public static int get_length(System.Array a)
		{
			return a.Length;
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value);
		}
	}
}
