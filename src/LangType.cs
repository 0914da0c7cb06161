/// <summary>
/// Language codes, numbered from one, so zero matches no member.
/// </summary>
enum LangType {
	CL_ENGLISH = 1,
	CL_JAPANESE = 2
}
