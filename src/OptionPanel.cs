/*
 * Each button toggles its own panel: opening a panel hides the other two, and clicking again while
 * it is open closes only that panel.
 */
using UnityEngine;

public class OptionPanel : MonoBehaviour {

	public GameObject settingPanel;
	public GameObject iapPanel;
	public GameObject leaderboardPanel;

	public void OpenSettingPanel(){
		OpenPanel("setting");
	}

	public void OpenIAPPanel(){
		OpenPanel("IAP");
	}

	public void OpenLeaderBoardPanel(){
		OpenPanel("leader");
	}

	private void OpenPanel(string panelName){
		switch(panelName){
			case "setting" :
				// activeInHierarchy is also false when a parent is inactive. In that case the
				// panel is activated and the others are hidden, instead of closing it.
				if(settingPanel.activeInHierarchy == false){
					settingPanel.SetActive(true);
					iapPanel.SetActive(false);
					leaderboardPanel.SetActive(false);
				}else
					settingPanel.SetActive(false);
				break;
			case "IAP" :
				if(iapPanel.activeInHierarchy == false){
					iapPanel.SetActive(true);
					settingPanel.SetActive(false);
					leaderboardPanel.SetActive(false);
				}else
					iapPanel.SetActive(false);
				break;
			case "leader" :
				if(leaderboardPanel.activeInHierarchy == false){
					leaderboardPanel.SetActive(true);
					settingPanel.SetActive(false);
					iapPanel.SetActive(false);
				}else
					leaderboardPanel.SetActive(false);

				break;
		}
	}

}
