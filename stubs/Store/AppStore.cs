// Stand-in for the app store's in-app purchases: no store is reached. It answers unpaid; only a
// test's own call to answerPaidForTests makes it answer paid.
public static class AppStore
{
	static bool paid;

	public static void answerPaidForTests(bool answerPaid) { paid = answerPaid; }

	/// <summary>Asks to buy an item; true when it was paid for.</summary>
	public static bool purchase(string item, string price)
	{
		UnityEngine.Debug.Log("App store: " + item + " for " + price + (paid ? ": paid" : ": not paid"));
		return paid;
	}
}
