using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The categories of CategoryScene as levels: the first is always open, the others are unlocked
/// with gold or by the package purchase.
/// </summary>
public class CategoryManager : MonoBehaviour {

	// One level per category, in Navigation's item order
	public List<Level> levelCategory = new List<Level>();
	public GameObject unlockPopUp, buyCoinsPopUp;
	public Text pointToUnlock, pointToUnlock2;

	private static CategoryManager categoryManager;

	// In the order of Category.Categorize, three to a group
	private static string[] categories = {"Animal", "Fruit", "Stationery", "Occupation", "Country", "Plant",
		"Person", "Brand", "Household", "Phrase", "Movie", "Song", "Event", "WebOfWords", "Landmark"};
	// A level costs its group's win score
	private static float[] groupPoints = {5000, 15000, 25000, 50000, 100000};

	public static CategoryManager Instance() {
		return categoryManager;
	}

	void Awake () {
		categoryManager = this;
		for(int i = 0; i < categories.Length; i++) {
			// Level i is unlocked when "<i>Unlock" is 1, the keys Inventory.UnlockAllLevel sets
			int unlocked = (i == 0 || PlayerPrefs.GetInt(i + "Unlock", 0) == 1) ? 1 : 0;
			levelCategory.Add(new Level(categories[i], i, unlocked, groupPoints[i / 3]));
		}
	}

	/// <summary>
	/// The unlock popup's confirm button: pays for the level Navigation.Clicked chose.
	/// </summary>
	public void UnlockLevel() {
		Level level = levelCategory[Navigation.index];
		Inventory.Instance().AddGold(-level.pointsToUnlocked);
		level.unlocked = 1;
		PlayerPrefs.SetInt(Navigation.index + "Unlock", 1);
		unlockPopUp.SetActive(false);
	}

	public void UnlockAllLevel() {
		foreach(Level level in levelCategory)
			level.unlocked = 1;
	}
}
