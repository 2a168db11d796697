// Replacement for CodeStage Anti-Cheat Toolkit's ObscuredInt (the plugin is not available here):
// an int held in memory, usable as an int through implicit conversions.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		private int value;

		public ObscuredInt(int value)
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

		public static ObscuredInt operator ++(ObscuredInt input)
		{
			return new ObscuredInt(input.value + 1);
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}
}
