/*
 * Block kinds and effect kinds for Boxer, each numbered explicitly from zero without gaps.
 */
namespace Boxer {
	enum Blocks {
		Jewel = 0,
		Fragments = 1,
		Hint = 2,
		SameColorFragment = 3,
		SuperChange = 4,
		Miss = 5,
		ClearSameColor = 6,
		AllShot = 7,
		SexyBoss = 8,
		SexyBossFragment = 9,
		CoinBlock = 10,
		CoinBlockFragment = 11,
		TimePlus = 12,
		LockFragments = 13,
		Mark = 14
	}

	/// <summary>
	/// Distinct from Cpp.Effect; the namespace keeps the two apart.
	/// </summary>
	enum Effect {
		ClearRow = 0,
		ClearCol = 1,
		PlusLabel = 2,
		ClearGmRow = 3,
		ClearGmCol = 4,
		EasyComboLabel = 5,
		loveClearRow = 6,
		loveClearCol = 7,
		loveCrossClear = 8,
		CoinTail = 9,
		ItemTail = 10
	}
}
