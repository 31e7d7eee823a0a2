/*
 * Runs a per-turn countdown shown as "00 : ss" on its Text. Once ten seconds or fewer remain it
 * turns the text red and flips the timer image to a red sprite, and ResetImage restores green.
 * Static fields let other scripts restart or stop the countdown, and Instance exposes a single
 * shared component. While paused, the countdown does not advance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	
	public static float timeLeft;
	public static float timeGiven = 30;
	public static bool timerEnabled;
	private GameObject black_bar, timerBar, timerIcon;
	public float bbar_maxwidth;
	public float bbar_height = 0.3f;
	public bool timePause;
	
	public GameObject timerImage;
	public Sprite redImage,greenImage;

	//GUI
	Text timerText;

	// Added for UI usage
	bool isRotate;

	void Awake(){
		// Keeps the first instance that wakes.
		if(_timer==null)
			_timer=this;
	}
	// Use this for initialization
	void Start () {
		timerText = GetComponent<Text>();
		timerText.text=string.Empty+timeGiven;
		timerEnabled=true;
		timeLeft=timeGiven;
	}
	
	private static Timer _timer;
	
	public static Timer Instance(){
		return _timer;
	}
	
	private void RotateTime(string type)
	{
		if(type.Equals("red"))
		{
			GetComponent<Text>().color=Color.red;
		}
		// Turns edge-on to 90 degrees first; TimerRotateComplete then swaps the sprite and
		// finishes at 180.
		iTween.RotateTo(timerImage,iTween.Hash("time",0.7f,"easetype","easeInOutCubic","rotation",new Vector3(90,0,0),"oncomplete","TimerRotateComplete","oncompleteparams",type,"onCompleteTarget",gameObject));
		// Stops the rotation from restarting on every frame under ten seconds.
		isRotate=true;
	}
	
	
	public void TimerRotateComplete(string type)
	{
		if(type.Equals("red"))
		{
			timerImage.GetComponent<Image>().sprite=redImage;
		}
		iTween.RotateTo(timerImage,iTween.Hash("time",0.7f,"easetype","easeInOutCubic","rotation",new Vector3(180,0,0)));
	}
	
	public void ResetImage()
	{
		
		timerImage.GetComponent<Image>().sprite=greenImage;
		timerImage.transform.rotation=Quaternion.identity;
		isRotate=false;
		GetComponent<Text>().color=Color.black;
	}
	
	
	void Update () {
		if(timePause)
			return;
		timeLeft-=Time.deltaTime;
		if(timeLeft<=0f)
		{
			// Clamps at zero and restores the green image.
			timeLeft=0f;
			ResetImage();
		}
		else if(timeLeft<=10f)
		{
			if(!isRotate)
				RotateTime("red");

			// Pads single digits, e.g. 7.4 seconds left shows as "00 : 07".
			timerText.text = "00 : 0"+(int)timeLeft;
		}
		else
		{
			timerText.text = "00 : "+(int)timeLeft;
		}
	}
	
	public void SetPauseTimer(bool b)
	{
		timePause=b;
	}
}
