/// <summary>
/// PostOnWall has an empty body, so calls to it do nothing.
/// </summary>
public class FacebookInterface {
	
	public static void PostOnWall(string Caption, string Description) {
	}
}
