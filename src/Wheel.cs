/*
 * Drives the prize wheel's animator and physics through one spin cycle. When GameUI.moveToCenter
 * is set, Update starts the Move animation and pauses the quiz timer. SpinTheWheel enables the
 * hinge and makes the pointer dynamic; MoveWheelBack disables both and plays Back, plus Jackpot
 * when triggered. SetWheelToIdle returns the pointer, unpauses the timer and clears the flags.
 * TriggerJackpot is ignored once ResetJackpot has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wheel : MonoBehaviour {
	
	bool HasToMove;
	public HingeJoint2D hinge;
	public GameUI gameUI;
	public FreezeWheel freezeWheel;
	public Pointer pointer;
	public GameObject pointerTransform;
	Vector3 pointerStartPosition;
	Animator anim;

	public Timer quizTimer;
	public GameObject jackpotGameObject;

	public bool jackPot;
	bool jackPotHasPlay;

	// Use this for initialization
	void Start () {	
		anim = GetComponent<Animator> ();
		// Remembered so SetWheelToIdle can put the pointer back.
		pointerStartPosition=pointerTransform.transform.position;
		Debug.Log("Start Position"+pointerStartPosition);
	}
	
	// Update is called once per frame
	void Update () {
		// While MoveBack plays, moveToCenter is ignored, so Move is not set again mid-return.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("MoveBack"))
		{
			return;
		}
		if (GameUI.moveToCenter) {
			freezeWheel.SetFreezeAtStartingPoint(false);
			anim.SetBool("Move",true);
			quizTimer.SetPauseTimer(true);
		}
	}

	public void SpinTheWheel()
	{
		pointer.GetComponent<Rigidbody2D>().isKinematic = false;
		SetHingeJoint (true);
		freezeWheel.SetFreezeWheel(true);
		gameUI.EnablePointerAndSpin();
	}

	public void MoveWheelBack()
	{
		SetHingeJoint (false);
		pointer.GetComponent<Rigidbody2D>().isKinematic = true;
		if(jackPot)
			anim.SetBool("Jackpot",true);
		anim.SetBool("Back",true);
		anim.SetBool("Move",false);
		// Cleared so Update does not restart the Move animation on the next frame.
		GameUI.moveToCenter = false;
	}

	public void SetWheelToIdle()
	{
		freezeWheel.SetFreezeAtStartingPoint(true);
		GameUI.moveToCenter = false;
		anim.SetBool("Move",false);
		anim.SetBool("Back",false);
		quizTimer.SetPauseTimer(false);
		pointer.transform.position=pointerStartPosition;
		pointer.GetComponent<Rigidbody2D>().isKinematic = true;
		pointer.HasReadAndAfterTurn();
	}

	public void SetHingeJoint(bool b)
	{
		hinge.enabled = b;
	}

	public void CheckAnimState()
	{
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("MoveBack"))
		{
			anim.SetBool("Move",false);
		}
	}

	public void ResetJackpot(){
		jackPotHasPlay=true;
		jackPot=false;
		anim.SetBool("Jackpot",false);
	}

	public void TriggerJackpot()
	{
		if(jackPotHasPlay)
			return;
		jackPot=true;
	}
}
