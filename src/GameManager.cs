/*
 * Runs the end-of-round flow for the wheel game. It shows the win or lose panel and plays its
 * sound, shows pop-ups, opens the shield purchase dialog and handles a bankrupt result, with or
 * without a shield. A static slot filled in Awake lets other scripts reach the instance through
 * Instance(). On a loss, SetLose reads player 0's score and stores the reduced amount as gold in
 * PlayerPrefs, mirrored in GameUI.gold. It then animates the shown score with iTween. Start finds
 * the ad manager and requests one interstitial, which DisplayAds later shows.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    private GoogleMobileAdsManager googleAds;
    public Category category;
    public Pointer pointer;
    public Image image;
 
    public GameObject socialPanel;
    public GameObject winPanel;
    public GameObject losePanel;
   
    public GameObject buyShieldDialog;

    public GameObject popUp;
    public Text popUpText;

    public AudioClip guessWrongSound;
    public AudioClip guessCorrectSound;

    public Timer timer;

    public Image avatarImage;
    public Text playerNameText, gameOverScoreText, winGameText;

    public bool win;
    public bool lose;
    public bool jackpot;
    public bool bonusShield;

    public GameObject shieldFX;
    public Transform shieldTransform;

    /// <summary>
    /// Awake fills this only while it is empty, so the first GameManager to wake keeps it and later
    /// ones never replace it.
    /// </summary>
    private static GameManager gameManager;


    private void Awake()
    {
        if(gameManager == null)
        {
            gameManager = this;
        }

        // Categorize runs in Awake, so it happens before any Start in the scene.
        category.Categorize();
    }

    private void Start()
    {
        // Looked up by object name; if no "AdmobManager" object exists, Find returns null and the
        // GetComponent call throws.
        googleAds = GameObject.Find("AdmobManager").GetComponent<GoogleMobileAdsManager>();
        googleAds.RequestInterstitial();
    }

    public void DisplayAds()
    {
        // Only shows an ad; the single request is made in Start and never repeated here.
        googleAds.ShowInterstitial();
    }

    public static GameManager Instance()
    {
        return gameManager;
    }

    public void SetWin()
    {
		// The flag is toggled, not set. The panel opens only on a call that flips win to true: the
		// first call makes it true and shows the panel, and a second call flips it back and skips
		// the block.
		this.win = !this.win;

        // The activeInHierarchy check keeps an already visible panel from replaying its sound and
        // rewriting its texts.
        if ( this.win && !this.winPanel.activeInHierarchy)
        {
			this.winPanel.SetActive(this.win);
			this.winPanel.audio.Play();

            // The sprite comes from Resources at "Win_Scene/" plus the selected avatar name; if no
            // sprite is found there, the as cast gives null.
            avatarImage.sprite = Resources.Load("Win_Scene/" + AvatarNavigation.selectedAvatar, typeof(Sprite)) as Sprite;
            playerNameText.text = nameselect.player1_name;

            if (jackpot)
            {
                winGameText.text = "YOU WIN $" + Category.winScore + " + $" + Category.jackpotScore + "(JACKPOT)";
            }
            else
            {
                winGameText.text = "YOU WIN $" + Category.winScore;
            }

            Debug.Log(Category.winScore);

            // Clears the jackpot through the static instance, so a later win shows only the base
            // amount.
            GameManager.Instance().jackpot = false;
        }

        // The timer is paused on every call, even when the toggle turned win off.
        timer.SetPauseTimer(true);
    }

    public void SetLose()
    {
        this.lose = !this.lose;

        if ( this.lose && !this.losePanel.activeInHierarchy)
        {
            this.losePanel.SetActive(this.lose);
            this.losePanel.audio.Play();

            // The score is parsed from the UI text of player index 0, so that text must hold a
            // number float.Parse accepts.
            this._currentScore = float.Parse(Player.allPlayersScore[0].text);

            // Worked case with loseScore 1000: a score of 1500 leaves 500, while 800 or exactly
            // 1000 leaves 0, so gold never goes below zero.
            if (this._currentScore > Category.loseScore)
            {
                this._afterMinusScore = float.Parse(Player.allPlayersScore[0].text) - Category.loseScore;
            }
            else
            {
                this._afterMinusScore = 0f;
            }

            // The tween runs from _currentScore to _afterMinusScore, so both must be set before
            // this call.
            RefreshGold();

            // The stored gold is replaced by the reduced score; the penalty is not subtracted from
            // the old stored value.
            PlayerPrefs.SetFloat("gold", _afterMinusScore);

            GameUI.gold = PlayerPrefs.GetFloat("gold");

            GameManager.Instance().jackpot = false;
        }

        timer.SetPauseTimer(true);
    }
    
    private void FixedUpdate()
    {
    }

    /// <summary>
    /// Only _afterMinusScore starts at -1; _currentScore starts at the default 0.
    /// </summary>
    private float _currentScore, _afterMinusScore = -1f;
    /// <summary>
    /// iTween calls this for each interpolated value; the int cast truncates toward zero, and "n0"
    /// adds group separators with no decimals.
    /// </summary>
    private void UpdateScoreText(float gold)
    {
        gameOverScoreText.text = ((int)gold).ToString("n0");
    }

    public void RefreshGold()
    {
        // The 0.75 second tween calls UpdateScoreText by name, so renaming that method stops the
        // count animation without a compile error.
        Hashtable hash = iTween.Hash("from", _currentScore, "to", _afterMinusScore, "time", .75f, "onupdate", "UpdateScoreText");
        iTween.ValueTo(this.gameObject, hash);
    }

    /// <summary>
    /// The text is always replaced; an already open pop-up is not enabled again but asked to scale
    /// back using the given state.
    /// </summary>
    public void PopUp(string text, string state)
    {
        this.popUpText.text = text;

        if (!popUp.activeInHierarchy)
        {
            popUp.SetActive(true);
        }
        else
        {
            popUp.GetComponent<PopUp>().ScaleBackToOri(state);
        }

    }

    public void EnablePanel(string panelName)
    {
        // Only "BuyShield" is handled; any other name does nothing.
        switch (panelName)
        {
            case "BuyShield":
                this.buyShieldDialog.SetActive(true);
                timer.SetPauseTimer(true);
                break;
        }
    }

    public void Bankgrupt()
    {
        // The shield path applies only to player 0 with a stored shield count above zero. It plays
        // the effect and delays processing by one second, so the effect shows first.
        if (Player.currentPlayer == 0 && PlayerPrefs.GetInt("shield") > 0)
        {
            Debug.Log("have shield");

            Instantiate(shieldFX, shieldTransform.position, Quaternion.identity);

            // Invoke finds ProcessBankgrupt by its name string.
            this.Invoke("ProcessBankgrupt", 1f);

            Inventory.Instance().Refresh(1.03f);
        }
        else
        {
            Debug.Log("Process Bankgrupt");

            ProcessBankgrupt();

            Inventory.Instance().Refresh();
        }
    }

    /// <summary>
    /// This overload processes the bankrupt at once for the "ExitBeforeProcessBankgrupt" action and
    /// ignores any other action.
    /// </summary>
    public void Bankgrupt(string action)
    {
        switch (action)
        {
            case "ExitBeforeProcessBankgrupt":
                Debug.Log("Process Bankgrupt");
                ProcessBankgrupt();

                Inventory.Instance().Refresh();
                break;
        }
    }

    private void ProcessBankgrupt()
    {
        this.pointer.Bankgrupt();
    }
}
