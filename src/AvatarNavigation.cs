/*
 * Lets the player type a name and flip through male or female avatar images, then saves both to
 * PlayerPrefs before loading the next scene. Only one image is meant to be active at a time.
 * showMale picks which list Next and Previous cycle through, and currentIndex tracks the entry
 * being shown. Start restores the saved name and avatar, and LoadCategoryScene saves them again,
 * storing the chosen GameObject's name as the avatar key.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AvatarNavigation : MonoBehaviour {

	public List<GameObject> MaleImageList = new List<GameObject>();
	public List<GameObject> FemaleImageList = new List<GameObject>();

	public InputField nameText;
	/// <summary>
	/// Chooses which list Next, Previous and SaveCurrentImage use; the public Show methods and
	/// LoadCurrentImage set it.
	/// </summary>
	private bool showMale = true;
	/// <summary>
	/// Static, so the last saved avatar name can be read from other classes without a reference to
	/// this component.
	/// </summary>
	public static string selectedAvatar;
	private int currentIndex = 0;
	
	void Start () {
		nameText.text = PlayerPrefs.GetString("name",string.Empty);
		LoadCurrentImage ();
	}

	public void SaveCurrentImage(){
		if (showMale == true) {
			// The GameObject's name is what gets stored, so LoadCurrentImage can restore it only
			// if the name is a gender letter followed by a whole-number index.
			selectedAvatar = MaleImageList[currentIndex].gameObject.name;
		}else{
			selectedAvatar = FemaleImageList[currentIndex].gameObject.name;
		}

		PlayerPrefs.SetString("playerAvatar",selectedAvatar);
	}

	private void LoadCurrentImage(){
		string previouslySelected = PlayerPrefs.GetString("playerAvatar", string.Empty);

		if (!previouslySelected.Equals (string.Empty)) {//if have previously save data of avatar
			if (previouslySelected [0].ToString ().Equals ("M")) {
				showMale = true;
			} else {
				showMale = false;
			}			
		}else{//if no
			showMale = true;
		}

		if (previouslySelected.Equals (string.Empty)) {
			SetCurrentIndex(0);
		}else{
			// Everything after the first character is parsed as the index. For example, a saved
			// "F2" selects the female list and shows entry 2. int.Parse throws if the rest is not
			// a whole number.
			SetCurrentIndex (int.Parse (previouslySelected.Substring (1)));
		}

		if (showMale == true) {
			ShowMaleImage (currentIndex);
		} else {
			ShowFemaleImage (currentIndex);
		}
	}

	//next character avatar function
	public void Next(){
		// The active image is looked up first, so currentIndex follows the image shown.
		if (showMale == true) {
			// There is no break, so if several images are active, the last active one in the list
			// sets the index.
			for(int i=0; i<MaleImageList.Count;i++){
				if(MaleImageList[i].activeInHierarchy == true){
					SetCurrentIndex(i);
				}
			}

			MaleImageList[currentIndex].SetActive(false);

			// Wraps from the last entry to the first; for example, with four images, index 3 goes
			// to 0.
			if(currentIndex == MaleImageList.Count-1){
				currentIndex = 0;
			}else{
				currentIndex++;
			}

			MaleImageList[currentIndex].SetActive(true);
		} else {
			for(int i=0; i<FemaleImageList.Count;i++){
				if(FemaleImageList[i].activeInHierarchy == true){
					SetCurrentIndex(i);
				}
			}
			FemaleImageList[currentIndex].SetActive(false);

			if(currentIndex == FemaleImageList.Count-1){
				currentIndex = 0;
			}else{
				currentIndex++;
			}
			FemaleImageList[currentIndex].SetActive(true);
		}
	}


	//prev character avatar function
	public void Previous(){
		if (showMale == true) {
			for (int i=0; i<MaleImageList.Count; i++) {
					if(MaleImageList[i].activeInHierarchy == true){
						SetCurrentIndex(i);
					}
				}
			
			Debug.Log ("Current Index " + currentIndex);

			MaleImageList[currentIndex].SetActive(false);
			
			// Wraps backwards, so index 0 goes to the last entry.
			if(currentIndex == 0){
				currentIndex = MaleImageList.Count-1;
			}else{
				currentIndex--;
			}

			MaleImageList[currentIndex].SetActive(true);
		} else {
			for (int i=0; i<FemaleImageList.Count; i++) {
				if(FemaleImageList[i].activeInHierarchy == true){
					SetCurrentIndex(i);
				}
			}
			
			Debug.Log ("Current Index " + currentIndex);
			
			FemaleImageList[currentIndex].SetActive(false);
			
			if(currentIndex == 0){
				currentIndex = FemaleImageList.Count-1;
			}else{
				currentIndex--;
			}

			FemaleImageList[currentIndex].SetActive(true);
		}
	}

	

	//male select button
	public void ShowMaleImage(){
		// Button handler. Switching gender here always starts from the first image, unlike the
		// private overload, which shows a given index and leaves showMale untouched.
		showMale = true;
		SetCurrentIndex(0);
		for (int i=0; i<FemaleImageList.Count; i++) {
			FemaleImageList[i].SetActive(false);
		}
		for (int j=0; j<MaleImageList.Count; j++) {
			if(j==0){
				MaleImageList[j].SetActive(true);
			}else{
				MaleImageList[j].SetActive(false);
			}
				
		}
	}

	private void ShowMaleImage(int index){
		for (int i=0; i<FemaleImageList.Count; i++) {
			FemaleImageList[i].SetActive(false);
		}
		for (int j=0; j<MaleImageList.Count; j++) {
			if(j==index){
				MaleImageList[j].SetActive(true);
			}else{
				MaleImageList[j].SetActive(false);
			}
				
		}
	}

	
	//female select button
	public void ShowFemaleImage(){
		showMale = false;
		SetCurrentIndex(0);
		for (int i=0; i<MaleImageList.Count; i++) {
			MaleImageList[i].SetActive(false);
		}
		for (int j=0; j<FemaleImageList.Count; j++) {
			if(j==0){
				FemaleImageList[j].SetActive(true);
			}else{
				FemaleImageList[j].SetActive(false);
			}
		}
	}


	private void ShowFemaleImage(int index){
		for (int i=0; i<MaleImageList.Count; i++) {
			MaleImageList[i].SetActive(false);
		}
		for (int j=0; j<FemaleImageList.Count; j++) {
			if(j==index){
				FemaleImageList[j].SetActive(true);
			}else{
				FemaleImageList[j].SetActive(false);
			}
		}
	}

	
	//go to next menu button
	public void LoadCategoryScene(){
		// Both saves run before the scene load, so the next scene can read the name and avatar.
		SaveName ();
		SaveCurrentImage ();
		Load.Instance ().CheckLoadScene ("CheckScene");
	}

	private void SaveName(){
		// Also copies the name into nameselect.player1_name, in addition to the PlayerPrefs copy.
		nameselect.player1_name = nameText.text;
		PlayerPrefs.SetString ("name", nameText.text);
	}

	private void SetCurrentIndex(int index){
		currentIndex = index;
	}

	
}
