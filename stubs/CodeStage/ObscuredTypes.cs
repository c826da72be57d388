// Stand-in for the Anti-Cheat Toolkit's obscured types (CodeStage.AntiCheat.ObscuredTypes).
// Only ObscuredInt and ObscuredString are used; they keep the plain value (no encryption) and
// convert to and from int / string implicitly, one conversion each way.
// ObscuredString declares no == or !=: `string == ObscuredString` compares the text through string's
// operator. (If they are ever added, their null checks must go through (object)x == null.)
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		int value;

		ObscuredInt(int value)
		{
			this.value = value;
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.value;
		}

		public override string ToString()
		{
			return value.ToString();
		}

		public string ToString(string format)
		{
			return value.ToString(format);
		}
	}

	public sealed class ObscuredString
	{
		readonly string value;

		ObscuredString(string value)
		{
			this.value = value;
		}

		public static implicit operator ObscuredString(string value)
		{
			return value == null ? null : new ObscuredString(value);
		}

		public static implicit operator string(ObscuredString value)
		{
			return (object)value == null ? null : value.value;
		}

		public override string ToString()
		{
			return value;
		}
	}
}
