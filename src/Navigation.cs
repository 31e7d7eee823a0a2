using UnityEngine;
using System.Collections.Generic;

public class Navigation : MonoBehaviour {

	bool unlocked;
	
	public List<GameObject> itemsList = new List<GameObject>();
	public static int index;
	
	// Use this for initialization
	void Awake () {
	}
	
	//Method to handle item clicked
	public void Clicked(int itemIndex) {
		
		// index is set before the lock check, so it holds the clicked item even when the click is
		// refused.
		index = itemIndex;
		if(!CheckIfLevelEnable(itemIndex))
			return;
		Category.category = itemsList[itemIndex].name;
		Load.Instance().LoadGameScene();
	}
	
	//Method to check if the selected level is playable. A locked level (unlocked equals 0) shows the unlock popup when the player has enough gold, otherwise the buy coins popup
	private bool CheckIfLevelEnable(int index){
		// Gold equal to pointsToUnlocked counts as enough. index must be valid for both itemsList
		// and levelCategory.
		if(CategoryManager.Instance().levelCategory[index].unlocked == 0 && (PlayerPrefs.GetFloat("gold")) >= (CategoryManager.Instance().levelCategory[index].pointsToUnlocked)){
			CategoryManager.Instance().unlockPopUp.SetActive(true);
			CategoryManager.Instance().pointToUnlock.text = CategoryManager.Instance().levelCategory[index].pointsToUnlocked.ToString();
			unlocked = false;
		}else if(CategoryManager.Instance().levelCategory[index].unlocked == 0 && (PlayerPrefs.GetFloat("gold")) < (CategoryManager.Instance().levelCategory[index].pointsToUnlocked)){
			CategoryManager.Instance().buyCoinsPopUp.SetActive(true);
			if(Global._EN)
				CategoryManager.Instance().pointToUnlock2.text = "This level require " + CategoryManager.Instance().levelCategory[index].pointsToUnlocked.ToString() + " coins to unlock";
			else
				CategoryManager.Instance().pointToUnlock2.text = "Peringkat ini memerlukan " + CategoryManager.Instance().levelCategory[index].pointsToUnlocked.ToString() + " untuk dibuka";
			unlocked = false;
		}else 
			unlocked = true;
		return unlocked;
	}
	
}
