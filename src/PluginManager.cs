using UnityEngine;

/// <summary>
/// The store's six offers and the share posts. Kept across scene loads like the controller, since
/// the menu's store screen and a level's end screen both find it.
/// </summary>
public class PluginManager : MonoBehaviour {

	public int[] keyList = {1000, 5000, 10000, 25000, 50000, 100000};
	public string[] priceList = {"$0.99", "$3.99", "$6.99", "$14.99", "$24.99", "$39.99"};

	void Start () {
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// Offer k's keys are added and saved only when the app store answers paid.
	/// </summary>
	public void buyItem(int k){
		if(!AppStore.purchase(keyList[k]+" Keys", priceList[k]))
			return;
		GameObject.Find("controller").GetComponent<controller_script>().addKeys(keyList[k]);
		PlayerPrefs.Save();
		StoreScreen_Script store = FindObjectOfType<StoreScreen_Script>();
		if(store != null)
			store.setTotalKeysDisplay();
	}

	public void PostFacebookMessage(string message){
		FacebookCombo.post(message);
	}

	public void PostTwitterMessage(string message){
		TwitterCombo.post(message);
	}
}
