/*
 * Shows the stored gold as "n0" text, using a TextMesh when the object is tagged "score" and a UI
 * Text otherwise, and keeps GameUI.gold in step with PlayerPrefs. While enabled it listens to
 * refresh events from Inventory and FbSetup. An Inventory refresh animates from the old value to
 * the new one, and an FbSetup refresh sets the value at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gold : MonoBehaviour
{
    private Text goldText;

    private void Start()
    {
        goldText = this.GetComponent<Text>();

        StartGold();
    }

    private void OnEnable()
    {
        // OnEnable runs before Start; StartGold fetches its component itself, so it works before
        // goldText is set.
        StartGold();

        Inventory.OnRefreshed += new Inventory.RefreshAction(RefreshGold);
        FbSetup.OnRefreshed += new FbSetup.RefreshAction(StartGold);
    }

    private void OnDisable()
    {
        // A new delegate for the same method on this object is equal to the one added, so this
        // removes the subscription.
        Inventory.OnRefreshed -= new Inventory.RefreshAction(RefreshGold);
        FbSetup.OnRefreshed -= new FbSetup.RefreshAction(StartGold);
    }

    public void StartGold()
    {
        Debug.Log("GOLD REFRESH");

        if (this.gameObject.tag == "score")
        {
            this.GetComponent<TextMesh>().text = PlayerPrefs.GetFloat("gold", 0f).ToString("n0");
        }
        else
        {
            this.GetComponent<Text>().text = PlayerPrefs.GetFloat("gold", 0f).ToString("n0");
        }

        GameUI.gold = PlayerPrefs.GetFloat("gold", 0f);
    }

    public void RefreshGold()
    {
        // Counts from Inventory's oldGold to the stored gold over 0.75 seconds, calling UpdateText
        // by name.
        Hashtable hash = iTween.Hash("from", Inventory.Instance().oldGold, "to", PlayerPrefs.GetFloat("gold"), "time", .75f, "onupdate", "UpdateText");
        iTween.ValueTo(this.gameObject, hash);

        // The sound is optional; objects without an audio source only animate.
        if (this.audio != null)
        {
            this.audio.Play();
        }

        GameUI.gold = PlayerPrefs.GetFloat("gold", 0f);
    }

    private void UpdateText(float newGold)
    {
        if (this.gameObject.tag == "score")
        {
            this.GetComponent<TextMesh>().text = ((int)newGold).ToString("n0");
        }
        else
        {
            this.GetComponent<Text>().text = ((int)newGold).ToString("n0");
        }
    }
}
