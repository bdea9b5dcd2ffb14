/// <summary>
/// Panel request kinds numbered from 1, so 0 names no member.
/// </summary>
public enum EnumPanelRequestType
{
	factory = 1,
	pet = 2,
}
