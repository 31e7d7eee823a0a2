/*
 * Holds spin state shared between scripts in static fields and starts a wheel spin. Start caches
 * the wheel and spin effect objects by name, clears the message and loads the stored gold. Spin
 * sets moveToCenter and disables the input buttons. EnablePointerAndSpin resets the Pointer flags
 * and pushes the wheel with an impulse.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    #region VARIABLE

    public float torque;
    /// <summary>
    /// Set in Start, so the static Spin throws if it runs before any GameUI has started.
    /// </summary>
    public static GameObject MainWheel;

    public static float gold;
    public static int currentPrize = 0;

    public static bool moveToCenter;
    public static float timer;
    public static bool isSpin;

    private static GameObject SpinButtonEffect;

    #endregion

    private void Start()
    {
        MainWheel = GameObject.Find("Main Wheel");
        SpinButtonEffect = GameObject.Find("SpinButtonEffect");

        GameObject.Find("Message").GetComponent<TextMesh>().text = string.Empty;

        gold = PlayerPrefs.GetFloat("gold", 0f);
    }

    public static void ResetVariable()
    {
        moveToCenter = false;
        timer = 0f;
        isSpin = false;
    }

    private void Update()
    {

    }

    private void OnMouseDown()
    {
        // A click spins in a game that is not single player, or in single player when it is player
        // 1's turn.
        if (!AI.singlePlayer || AI.player1turn)
        {
            Spin();
        }
    }

    public static void Spin()
    {
        Debug.Log("Spin");

        moveToCenter = true;

        SetClickable.Disable("Backspace");

        Timer.timerEnabled = false;

        foreach (string vowel in ShowAlphabets.vowels)
        {
            SetClickable.Disable(vowel);
        }

        SetClickable.Disable("Spin");
        SetClickable.Disable("Solve");
        SetClickable.Disable("Enter");
        SetClickable.Disable("BuyVowel");

        SpinButtonEffect.SetActive(false);
    }

    public static void SaveGoldData()
    {
        PlayerPrefs.SetFloat("gold", GameUI.gold);
    }

    public static void SaveGoldData(float gold)
    {
        // Adds to the stored gold and reloads the mirror; for example, 500 stored plus 200 gives
        // 700 in both places.
        PlayerPrefs.SetFloat("gold", PlayerPrefs.GetFloat("gold") + gold);
        GameUI.gold = PlayerPrefs.GetFloat("gold");
    }

    public void EnablePointerAndSpin()
    {
        Pointer.hasRead = false;
        Pointer.firstSpin = false;
        Pointer.spinning = true;
        // Random.Range with int bounds excludes the maximum, so the impulse lies between 61100 and
        // 122199.
        MainWheel.rigidbody2D.AddTorque(61100 + Random.Range(0, 61100), ForceMode2D.Impulse);
    }
}
