/*
 * Polls an Android Java plugin class for the phone's call status every frame. While the status is
 * nonzero, it pauses audio and/or game time as the two flags allow, and it undoes this when the
 * status returns to 0.
 */
using UnityEngine;

public class CallStateBridge : MonoBehaviour {
	AndroidJavaObject jc;
	public bool needPauseGame = false;
	public bool needPauseAudio = false;
	// Use this for initialization
	void Start () {
		AndroidJNI.AttachCurrentThread();
		jc = new AndroidJavaClass("com.dallenor.muteplugins.CallStatusBridge");
		// Registers this GameObject's name and the OnCallStateChanged method name with the plugin;
		// renaming either changes what is registered.
		jc.CallStatic("setCallBack",new object[]{gameObject.name,"OnCallStateChanged"});
	}
	
	// Update is called once per frame
	void Update () {
		int callStatus = CheckCallStatus();
		if(callStatus == 0){
			if(needPauseAudio){
				AudioListener.pause = false;
			}
			// With needPauseGame set, time scale is forced to 1 on every frame with no active
			// call, overriding any other pause.
			if(needPauseGame){
				Time.timeScale = 1;
			}
		}else{
			if(needPauseAudio){
				AudioListener.pause = true;
			}
			if(needPauseGame){
				Time.timeScale = 0;
			}
		}
	}

	public void OnCallStateChanged(string state){
		Debug.Log("call status: " + state);
	}

	public int CheckCallStatus(){
		return jc.CallStatic<int>("getCallStatus");
	}
}
