// 効果音番号（名前の数字がトラック番号）
public enum eSE {
	/// <summary>
	/// Values are explicit, so casting to int gives 9, 13 or 35.
	/// </summary>
	ORIGINAL_09 = 9,
	ORIGINAL_13 = 13,
	ORIGINAL_35 = 35,
}
