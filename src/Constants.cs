public static class Constants
{
	public const string GAME_NAME = "Kids Shopping";
	public const string GAME_BUNDLE_ID = "com.studio.kidsshopping";
}
