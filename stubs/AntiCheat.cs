// Stand-in for the Anti-Cheat Toolkit's ObscuredInt and ObscuredPrefs: values are kept and saved
// through PlayerPrefs as they are, with no encryption.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		readonly int value;
		ObscuredInt(int value) { this.value = value; }
		public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
		public static implicit operator int(ObscuredInt value) => value.value;
		public override string ToString() => value.ToString();
	}

	public static class ObscuredPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) => PlayerPrefs.GetInt(key, defaultValue);
		public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
	}
}
