// Stand-in for the Twitter share plug-in: no network is reached; it prints what it was asked to post.
public static class TwitterCombo
{
	public static void post(string message) { UnityEngine.Debug.Log("Twitter post: " + message); }
}
