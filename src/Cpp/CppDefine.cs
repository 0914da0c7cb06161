/*
 * Public effect and item kinds for Cpp, explicitly numbered from zero.
 */
namespace Cpp {
	public enum Effect {
		FeverFast = 0,
		FeverLong = 1,
		Pop = 2,
		GlowBorder = 3,
		PlusOne = 4,
		PlusThree = 5,
		Shield = 6,
		ThreeTimes = 7,
		TwoTimes = 8,
		ShieldBlink = 9
	}

	public enum Item {
		HintPlus = 0,
		RefreshPlus = 1,
		Hyper = 2,
		Multiple2 = 3,
		Multiple3 = 4,
		FastFever = 5,
		LongFever = 6,
		Shield = 7,
		Lock = 8,
		Blind = 9,
		/// <summary>
		/// Lock1 comes after None, at 11.
		/// </summary>
		None = 10,
		Lock1 = 11
	}
}
