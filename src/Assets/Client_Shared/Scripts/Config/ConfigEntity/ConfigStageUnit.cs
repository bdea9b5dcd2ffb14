public enum EnumPanelRequestType
{
	factory = 1,
}
