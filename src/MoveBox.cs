using UnityEngine;

public class MoveBox : MonoBehaviour {

	public static int currentBox;
	
	static GameObject Choice = null;
	static GameObject KeyPad;

	
	// Use this for initialization
	void Start () {
		Choice = GameObject.Find("Choice");
		KeyPad = GameObject.Find("KeyPad");
	}
	
	// Update is called once per frame
	void Update () {
		// currentBox 0 raises Choice and lowers KeyPad, and 1 does the reverse. Other values leave
		// both where they are.
		switch(currentBox){
			case 0 :
				moveBox(Choice,true);
				moveBox(KeyPad,false);
				break;
			case 1 :
				moveBox(Choice,false);
				moveBox(KeyPad,true);
				break;
		}
	
	}
	
	//move the box based on the requirement
	public static void moveBox(GameObject obj, bool moveUp){
		
		Vector3 startPos = obj.transform.position;
		Vector3 endPos;
		if(moveUp)
			endPos = new Vector3(-1.2f,-3.4f,-1f);
		else
			endPos = new Vector3(-1.2f,-7f,-1f);

		// A factor of 4 times deltaTime eases toward the target. At 60 fps each frame covers about
		// 6.7% of the remaining gap. Frames longer than 0.25 s snap to the target, because Lerp
		// clamps the factor to 1.
		obj.transform.position = Vector3.Lerp(startPos,endPos,4 * Time.deltaTime);
		
	}

	public static void ResetVariable(){
		currentBox = 0;
	}
}
