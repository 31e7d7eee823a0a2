using UnityEngine;

/// <summary>
/// Keeps one copy of this object alive across scene loads; later copies destroy themselves in
/// Awake.
/// </summary>
public class Singleton : MonoBehaviour {
	//making static instance of this object here
	static Singleton instance = null;
	
	//accessor for instance of this object
	public static Singleton Instance
	{
		get
		{
			return instance;
		}
	}
	
	void Awake()//this method will be called on start of the game
	{
		// A second copy from reloading a scene is removed so the first one's state is kept.
		if(instance != null && instance != this)//when it is not an instance of this object or its initial state
		{
			Destroy(this.gameObject);//destroying all the clones of this object. 
									 //we dont want more than one instance of this object
			return;
		}
		
		instance = this;//assigning the instance variable to this object
		DontDestroyOnLoad(this.gameObject);//when new scene is loaded, this object should not be destroyed because
											//we dont want to lose our score after every new scene is loaded
	}
}
