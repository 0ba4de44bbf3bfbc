// Stand-in for the Boo runtime (Boo.Lang.dll) that UnityScript code converted to C# calls: only
// the members that PK5_Data calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs)
		{
			return object.Equals(lhs, rhs);
		}

		public static int UnboxInt32(object value)
		{
			return System.Convert.ToInt32(value);
		}
	}
}
