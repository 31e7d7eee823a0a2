using UnityEngine;

/// <summary>
/// Facebook login and sharing of the win text; one copy kept across scenes.
/// </summary>
public class FbSetup : MonoBehaviour {

	// The win text to share, written by ShareCopyButton
	public string winningString = string.Empty;

	public delegate void RefreshAction();
	public static event RefreshAction OnRefreshed;

	private static FbSetup fbSetup;

	public static FbSetup Instance() {
		return fbSetup;
	}

	void Awake () {
		if(fbSetup != null && fbSetup != this) {
			Destroy(this.gameObject);
			return;
		}
		fbSetup = this;
		DontDestroyOnLoad(this.gameObject);
		FB.Init(OnInitComplete);
	}

	private void OnInitComplete() {
		Debug.Log("FB initialised, logged in " + FB.IsLoggedIn);
	}

	/// <summary>
	/// The main menu's Facebook button: the Facebook name becomes the player's name.
	/// </summary>
	public void Login() {
		FB.Login("public_profile,publish_actions", LoginCallback);
	}

	private void LoginCallback(FBResult result) {
		if(!FB.IsLoggedIn)
			return;
		Debug.Log("FB login " + result.UserId);
		PlayerPrefs.SetString("name", result.UserName);
		if(OnRefreshed != null)
			OnRefreshed();
		mainmenu.FBLoadLevel();
	}

	/// <summary>
	/// The win panel's share button: posts winningString to the feed behind a progress popup.
	/// </summary>
	public void Share() {
		GameManager.Instance().PopUp(Global._EN ? "Sharing..." : "Sedang berkongsi...", "progress");
		FB.Feed(winningString, ShareCallback);
	}

	private void ShareCallback(FBResult result) {
		// A moment later, so the popup is seen before it scales away
		Invoke("ShareComplete", 1f);
	}

	private void ShareComplete() {
		GameManager.Instance().PopUp(Global._EN ? "Shared!" : "Telah dikongsi!", "complete");
	}
}
