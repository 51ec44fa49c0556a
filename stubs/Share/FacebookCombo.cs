// Stand-in for the Facebook share plug-in: no network is reached; it prints what it was asked to post.
public static class FacebookCombo
{
	public static void init() { }

	public static void post(string message) { UnityEngine.Debug.Log("Facebook post: " + message); }
}
