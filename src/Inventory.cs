/*
 * Keeps one persistent instance that stores gold, shields and level unlocks in PlayerPrefs and
 * runs in-app purchases through Unibiller. A purchase request starts an internet check, and when
 * the checker reports a connection the stored product id is sent to Unibiller. The completed,
 * cancelled and failed callbacks clear the iapPress guard so another purchase can start, and only
 * the completed callback grants rewards. Screens subscribe to the static OnRefreshed event to
 * redraw after gold or shield changes. The action field records what the player was doing when
 * they opened the shop, so a completed purchase can resume it.
 */
using UnityEngine;
using System.IO;
using Unibill;
using UnityEngine.UI;

public class Inventory : MonoBehaviour {

public Text goldText;
public string action = string.Empty;

public float oldGold;


private int selectedItemIndex;
private PurchasableItem[] items;
/// <summary>
/// The shared instance; set by the first Awake and returned by Instance().
/// </summary>
private static Inventory inventory;

private InternetChecker internetChecker;
private bool checking;

/// <summary>
/// Product id kept between InitPurchase and the internet check result; onPurchaseItem passes it to
/// Unibiller.
/// </summary>
private static string item = string.Empty;

/// <summary>
/// True while a purchase is in progress. InitPurchase sets it, and it is cleared in onPurchased,
/// onCancelled and onFailed.
/// </summary>
private bool iapPress;


	/// <summary>
	/// A later copy destroys its own game object, so reloading a scene that holds an Inventory
	/// keeps the first one and its subscriptions.
	/// </summary>
	void Awake(){
	if(inventory != null && inventory != this){
		Destroy(this.gameObject);
		return;
	}
		inventory = this;
		DontDestroyOnLoad(this.gameObject);
	}

public static Inventory Instance(){
	return inventory;
}

public delegate void RefreshAction();
public static event RefreshAction OnRefreshed;

/// <summary>
/// Saves the balance before the addition in oldGold. For example, a stored 500 plus 10000 leaves
/// oldGold at 500 and gold at 10500. Subscribers are then told to refresh.
/// </summary>
public void AddGold(float newGold){
	oldGold = PlayerPrefs.GetFloat("gold",0);
	PlayerPrefs.SetFloat("gold",PlayerPrefs.GetFloat("gold",0) + newGold);

	if(OnRefreshed != null)
				OnRefreshed();
}

public void AddShield(int shieldCount){
	// A missing "shield" key reads as 0, so the first grant stores exactly shieldCount.
	PlayerPrefs.SetInt("shield",PlayerPrefs.GetInt("shield") + shieldCount);
	if(OnRefreshed != null)
        OnRefreshed();
}

/// <summary>
/// Clamps at zero: a stored 0 becomes -1 and is saved as 0. No refresh event is raised here.
/// </summary>
public void MinusShield(){
	int currentShield = PlayerPrefs.GetInt("shield",0);
	currentShield-= 1;
	if(currentShield < 0 )
		PlayerPrefs.SetInt("shield",0);
	else		
		PlayerPrefs.SetInt("shield",currentShield);
}

/// <summary>
/// Sets the flags "1Unlock" through "14Unlock" to 1. CategoryManager is only told when
/// CategoryScene is the loaded scene.
/// </summary>
public void UnlockAllLevel(){
	PlayerPrefs.SetInt("1Unlock",1);
	PlayerPrefs.SetInt("2Unlock",1);
	PlayerPrefs.SetInt("3Unlock",1);
	PlayerPrefs.SetInt("4Unlock",1);
	PlayerPrefs.SetInt("5Unlock",1);
	PlayerPrefs.SetInt("6Unlock",1);
	PlayerPrefs.SetInt("7Unlock",1);
	PlayerPrefs.SetInt("8Unlock",1);
	PlayerPrefs.SetInt("9Unlock",1);
	PlayerPrefs.SetInt("10Unlock",1);
	PlayerPrefs.SetInt("11Unlock",1);
	PlayerPrefs.SetInt("12Unlock",1);
	PlayerPrefs.SetInt("13Unlock",1);
	PlayerPrefs.SetInt("14Unlock",1);

	if(Application.loadedLevelName == "CategoryScene"){
		CategoryManager.Instance().UnlockAllLevel();
	}
}

/// <summary>
/// Works on the shared instance's fields, so it can be called on any instance. A second call while
/// iapPress is true is ignored.
/// </summary>
public void InitPurchase(string items){
	if(!Instance().iapPress){
		Instance().iapPress = true;
		Instance().internetChecker.checkInternetConnectivity();
		item = items;
	}
}

public void RestorePurchase(){
	Unibiller.restoreTransactions();
}

public void SetAction(string act){
	Instance().action = act;
	
}

/// <summary>
/// Needs an InternetChecker on the same game object. If the inventory resource is missing, the
/// object is disabled before any Unibiller handler is attached. Initialise is called last, so every
/// handler is in place first.
/// </summary>
void Start () {
		internetChecker = GetComponent<InternetChecker>();
		internetChecker.OnInternetCheckerStatus += new InternetChecker.InternetCheckerStatusHandler (onInternetCheckerStatusHandler);

		if(Resources.Load ("unibillInventory.json") == null){
			UnityEngine.Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			this.gameObject.SetActive(false);	
			return;
		}

		//	Handle Unibill Event:
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored += onTransactionsRestored; 

		//	Handle Product Event:
		Unibiller.onPurchaseCancelled += onCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseCompleteEvent += onPurchased;
		Unibiller.onPurchaseDeferred += onDeferred;

		Unibiller.onDownloadProgressedEvent += new System.Action<string, int>((item, progress) => {
			UnityEngine.Debug.Log(item + " " + progress);
		});

		Unibiller.onDownloadFailedEvent += new System.Action<string, string>((arg1, arg2) =>  {
			UnityEngine.Debug.LogError(arg2);
		});

		Unibiller.onDownloadCompletedEventString += new System.Action<string, string>((obj, dir) =>  {
			UnityEngine.Debug.Log("Completed download: " + obj);
			// list all of the files under dir

			var d = new DirectoryInfo(dir);
			// Logs every downloaded file name and prints the contents of .txt files that are under
			// 10000 bytes.
			foreach (var fInfo in d.GetFiles()) {
				UnityEngine.Debug.Log(fInfo.Name);
				if (fInfo.Name.EndsWith("txt") && fInfo.Length < 10000) { // don't try read in huge files
					UnityEngine.Debug.Log(Unibill.Impl.Util.ReadAllText(fInfo.FullName));
				}
			}
		});

		//	Inintiation
		Unibiller.Initialise();
	}

	void OnDisable() {
		//	Unibill Event Handler:
		Unibiller.onBillerReady -= onBillerReady;
		Unibiller.onTransactionsRestored -= onTransactionsRestored;

		//	Product Event Handler:
		Unibiller.onPurchaseCancelled -= onCancelled;
		Unibiller.onPurchaseFailed -= onFailed;
		Unibiller.onPurchaseCompleteEvent -= onPurchased;
		Unibiller.onPurchaseDeferred -= onDeferred;
	}

	void onBillerReady(UnibillState state) {
		UnityEngine.Debug.Log("onBillerReady:" + state);
	}

	void onTransactionsRestored(bool success) {
		UnityEngine.Debug.Log("Transactions restored.");
	}

	/// <summary>
	/// Maps the product id to a reward. For example, the package gives 10 shields and 1,000,000
	/// gold and unlocks all levels. An unknown id grants nothing but still runs the action step and
	/// clears iapPress.
	/// </summary>
	void onPurchased(PurchaseEvent e) {
		UnityEngine.Debug.Log("Purchase OK: " + e.PurchasedItem.Id);
		UnityEngine.Debug.Log ("Receipt: " + e.Receipt);
		UnityEngine.Debug.Log(string.Format("{0} has now been purchased {1} times.",e.PurchasedItem.name, Unibiller.GetPurchaseCount(e.PurchasedItem)));
	
		switch(e.PurchasedItem.Id){
			case "com.drabera.rodaimpian.shield":
				UnityEngine.Debug.Log("Buy Shield");
				AddShield(1);
				break;
			case "com.drabera.rodaimpian.shieldx5":
				AddShield(5);
				break;
			case "com.drabera.rodaimpian.goldtier1":
				UnityEngine.Debug.Log("Buy goldtier1");
				AddGold(10000f);
				break;
			case "com.drabera.rodaimpian.goldtier2":
				UnityEngine.Debug.Log("Buy goldtier2");
				AddGold(150000f);
				break;
			case "com.drabera.rodaimpian.goldtier3":
				UnityEngine.Debug.Log("Buy goldtier3");
				AddGold(500000f);
				break;
			case "com.drabera.rodaimpian.goldtier4":
				UnityEngine.Debug.Log("Buy goldtier4");
				AddGold(1000000f);
				break;
			case "com.drabera.rodaimpian.package" :
				UnityEngine.Debug.Log("Buy package");
				AddShield(10);
				AddGold(1000000);
				UnlockAllLevel();
				break;
		}

		// A pending "shield" action resumes play through GameManager, clears the action and hides
		// BuyShieldDialog.
		switch(action){
			case "shield":
				GameManager.Instance().Bankgrupt();
				Instance().action = string.Empty;
				UnityEngine.Debug.Log("Action " + Instance().action);
				GameObject.Find("BuyShieldDialog").SetActive(false);
				break;
			
		}
		Instance().iapPress = false;
	}

	/// <summary>
	/// A pending "shield" action is cleared only for the one listed id. Every cancel clears
	/// iapPress.
	/// </summary>
	void onCancelled(PurchasableItem item) {
		switch(item.Id){
			case "com.drabera.theamazingwheel.shield":
				if(Instance().action.Equals("shield")){
					Instance().action = string.Empty;
				}
				break;
		
		}
		Instance().iapPress = false;
	}


	void onDeferred(PurchasableItem item) {
		UnityEngine.Debug.Log("Purchase deferred blud: " + item.Id);
		
	}

	/// <summary>
	/// Follows the same rules as onCancelled, so a failed purchase leaves the player free to try
	/// again.
	/// </summary>
	void onFailed(PurchasableItem item) {
		switch(item.Id){
			case "com.drabera.theamazingwheel.shield":
				if(Instance().action.Equals("shield")){
					Instance().action = string.Empty;
				}
				break;
			
		}
		Instance().iapPress = false;
	}

public void Refresh(){
	if(OnRefreshed != null)
		OnRefreshed();
}

/// <summary>
/// Invoke looks the method up by name and runs the parameterless Refresh after t seconds.
/// </summary>
public void Refresh(float t){
	Invoke("Refresh",t);
}

	/// <summary>
	/// Routes each checker status: CHECKING shows the spinner, INTERNET_AVAILABLE starts the
	/// purchase, and INTERNET_UNAVAILABLE shows the network panel.
	/// </summary>
	private void onInternetCheckerStatusHandler (object sender, InternetCheckerArgs e) {
		switch (e.EventType) {
			case INTERNET_STATUS.CHECKING:
				onCheckingInternet();
				break;
			case INTERNET_STATUS.INTERNET_AVAILABLE:
				onPurchaseItem();
				break;
			case INTERNET_STATUS.INTERNET_UNAVAILABLE:
				onNoInternetAlert();
				break;
		}
	}
	
	private void onCheckingInternet() {
		// The checking flag keeps repeated CHECKING reports from restarting the indicator until a
		// result arrives.
		if(!checking) {
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			checking = true;
		}
	}
	
	private void onPurchaseItem() {
		UnityEngine.Debug.Log ("Internet Available");
		Handheld.StopActivityIndicator();
		checking = false;
		UnityEngine.Debug.Log("Purchase Pressed................. " + iapPress);
		// Uses the id saved by InitPurchase.
		Unibiller.initiatePurchase(item);

	}
	
	private void onNoInternetAlert() {
		UnityEngine.Debug.Log ("No Internet");
		UnityEngine.Debug.Log("Action " + Instance().action);
		Handheld.StopActivityIndicator();
		checking = false;
		// DontRequireReceiver keeps SendMessage from logging an error when NetworkPanel has no
		// Activate method.
		GameObject.Find("NetworkPanel").SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
	}
}
