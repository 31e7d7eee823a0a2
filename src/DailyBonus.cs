using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// PlayMenu's daily bonus: one spin a day for a gold prize, then on to the next scene.
/// </summary>
public class DailyBonus : MonoBehaviour {

	public Text prizeText;

	private static int[] prizes = {500, 1000, 2000, 5000, 10000};

	public void Spin() {
		// Load.CheckIfDailyBonusSpinned clears the flag once a day has passed since "sysTime".
		if(PlayerPrefs.GetInt("DailyBonusSpinned", -1) == 1)
			return;
		int prize = prizes[Random.Range(0, prizes.Length)];
		Inventory.Instance().AddGold(prize);
		prizeText.text = prize.ToString("n0");
		PlayerPrefs.SetInt("DailyBonusSpinned", 1);
		// The current culture's format, which Convert.ToDateTime reads back
		PlayerPrefs.SetString("sysTime", System.DateTime.Now.ToString());
	}

	public void Continue() {
		Load.Instance().CheckLoadScene("CheckScene");
	}
}
