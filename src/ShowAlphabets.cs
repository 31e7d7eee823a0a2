using UnityEngine;
using System.Collections;

/*
 * 1. A for loop will loop for every consecutive alphabet until all the text with the tag "_tile" is found
 * 2. Every box that is found with the tag "_tile", it will be animated to flip and reveal the alphabet
 * 3. The loop will break if there is no more text with the tag "_tile" in other words, no more letter is found
 */

public class ShowAlphabets : MonoBehaviour {

	/// <summary>
	/// These flags and counters are static, so every instance shares them; ResetVariable must clear
	/// them between rounds.
	/// </summary>
	public static bool freeplay=false,hasPickAlphs=false;
	/// <summary>
	/// i is the solve cursor into spawnedBlock/spawnedText, shared by SolveEntry and Solve.SolveIt,
	/// which sets it back to 0.
	/// </summary>
	public static int i=0,vowel_counter=0,cons_counter=0,solve_counter=0,used_counter=0;
	//All of the tiles for the alphabet that has been selected
	public static GameObject[] tiles;
	//All the messages that is showing in the gaming scene
	private static TextMesh message;
	//String array containing the vowels and consonants
	public static string[] vowels;
	public static string[] consonants;
	/// <summary>
	/// Holds every letter revealed this round, by press or at start; it drives which letter buttons
	/// stay disabled.
	/// </summary>
	public static ArrayList used; //to store the used alphabets from the above arrays
	
	private static GameObject spinButtonEffect;

	public static int currentSolved=0;
	public static System.Collections.Generic.List<GameObject> nextSolvedAlphabet = new System.Collections.Generic.List<GameObject>();
	public static System.Collections.Generic.List<char> enterAnswer = new System.Collections.Generic.List<char>();

	private static string tempTextEnter=string.Empty;
	private static string finalText=string.Empty;
	public static int stringCounter=0;
	public static Wheel wheel;

	public static UnityEngine.UI.Text normalMessageText;

	/// <summary>
	/// Resets per-round state but leaves used, enterAnswer and Solve.solve_enter untouched.
	/// </summary>
	public static void ResetVariable()
	{
		freeplay=false;
		hasPickAlphs=false;
		i=0;
		vowel_counter=0;
		cons_counter=0;
		solve_counter=0;
		used_counter=0;
		currentSolved=0;
		tempTextEnter = string.Empty;
		finalText=string.Empty;
		stringCounter=0;
		nextSolvedAlphabet.Clear();
	}
	 
	// Use this for initialization
	void Start () {
		spinButtonEffect = GameObject.Find("SpinButtonEffect");
		message = GameObject.Find("Message").GetComponent<TextMesh>();
		normalMessageText = GameObject.Find("MessageMainBar").GetComponent<UnityEngine.UI.Text>();
		wheel = GameObject.Find("Wheel").GetComponent<Wheel>();
		// The vowel check elsewhere compares against the literal letters a, e, i, o, u, so this
		// array and those tests must stay in step.
		vowels = new string[] {"a","e","i","o","u"};
		consonants = new string[] {"b","c","d","f","g","h","j","k","l","m","n","p","q","r","s","t","v","w","x","y","z"};
		
		used = new ArrayList();
		
		// Each letter object runs Start, so a vowel disables only itself while every instance
		// disables all consonants.
		foreach(string v in vowels) {
			if(this.gameObject.name==v)
				SetClickable.Disable(this.gameObject.name);
		}
		foreach(string c in consonants) 
			SetClickable.Disable(c);
	}
	
	void OnMouseDown() {		
		spinButtonEffect.SetActive(true);
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.6f,0.6f,0.6f,1);
		// While solving, a letter press fills the answer boxes instead of guessing a letter, and
		// the turn timer is not reset.
		if(SBox.solving)
		{
			SolveEntry(this.name);
		}
		else
		{
			Timer.timeLeft=Timer.timeGiven;
			Timer.timerEnabled=true;
			MoveBox.currentBox=0;
			AlphabetPress(this.name);
		}
	}

	void OnMouseUp()
	{
		this.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
	}

	/// <summary>
	/// The caller never yields this coroutine, so calling wait() does not delay anything.
	/// </summary>
	private static IEnumerator wait() {
		yield return new WaitForSeconds(3);
	}

	//Enter letter for solving text
	public static void SolveEntry(string name)
	{
		// Once every box is filled, further presses are ignored.
		if(solve_counter >= CreateTiles.spawnedText.Count)
			return;
		enterAnswer.Add(char.Parse(name));
		Debug.Log("SpawnedBlock"+CreateTiles.spawnedBlock.Count);
		Debug.Log("Length"+CreateTiles.spawnedText.Count);
		if(solve_counter<CreateTiles.spawnedText.Count)
		{
			Debug.Log("I "+i);
			// A block with rotation.y of 1 has been turned over, so this loop walks past already
			// revealed letters, adding each to the answer string until it reaches a hidden box.
			while(CreateTiles.spawnedBlock[i].transform.rotation.y!=1)
			{
				Solve.solve_enter+=CreateTiles.spawnedBlock[i].name[0];
				if(i==CreateTiles.spawnedText.Count-1)
				{
					break;
				}
				i++;
			}
			int nextCounter = i + 1;  
			Debug.Log("Next Counter "+nextCounter);
			// Counts hidden boxes from the end back to the nearest revealed one; if every box
			// after the cursor is hidden, differentCounter equals this count.
			for(int x=CreateTiles.spawnedBlock.Count-1;x>=nextCounter;x--)
			{
				if(CreateTiles.spawnedBlock[x].transform.rotation.y!=1)
				{
					nextSolvedAlphabet.Add(CreateTiles.spawnedBlock[x]);
				}
				else if(CreateTiles.spawnedBlock[x].transform.rotation.y==1)
				{
					break;
				}
			}

			int differentCounter=CreateTiles.spawnedBlock.Count-nextCounter;
			Debug.Log("Different Counter "+differentCounter);
			Debug.Log("NextSolved "+nextSolvedAlphabet.Count);
			// The backspace handler uses this count to know how many letters it may remove.
			Backspace.removeLetterCount=nextSolvedAlphabet.Count;
			for(int x=solve_counter-1;x>=0 && x<solve_counter;)
			{
				if(!CreateTiles.spawnedText[x].GetComponent<TextMesh>().text.Equals(string.Empty))
				{
					Debug.Log("Solve Enter"+CreateTiles.spawnedText[x].GetComponent<TextMesh>().text);
					x++;//to emergency break when finding alphabet
				}
			}
			Solve.solve_enter+=name;
			// spawnedText keeps a box for every block (CreateTiles), revealed ones too, so the block
			// cursor i also indexes the next text box.
			solve_counter=i;
			CreateTiles.spawnedText[solve_counter].GetComponent<TextMesh>().text=name.ToUpper();
			solve_counter++;
			i++;
			// When no revealed letter sits after the cursor, the counter jumps to the end so the
			// Enter check below runs.
			if(differentCounter==nextSolvedAlphabet.Count)
			{
				solve_counter=CreateTiles.spawnedText.Count;
			}
			nextSolvedAlphabet.Clear();
		}
		//Enable solve when all the box has been replace with and alphabet
		if(solve_counter == CreateTiles.spawnedText.Count)
		{
			SetClickable.Enable("Enter");
			// Adds the revealed letters after the last typed box, so solve_enter spells the whole
			// phrase before Enter is pressed.
			while(i<CreateTiles.spawnedBlock.Count)
			{
				if(CreateTiles.spawnedBlock[i].transform.rotation.y!=1)
				{
					Solve.solve_enter+=CreateTiles.spawnedBlock[i].name[0];
					i++;
				}
				else
				{
					break;
				}
			}
		}
		Debug.Log("Solve Counter "+solve_counter);
		Debug.Log("Total Enter"+Solve.solve_enter);
	}
	
	/// <summary>
	/// Keeps only lowercase characters, which are the player's typed letters; revealed letters come
	/// from block names in upper case.
	/// </summary>
	public static void RemoveAlphabet(string textEnter)
	{
		stringCounter=0;
		while(stringCounter<textEnter.Length)
		{
			Debug.Log("Temp Text Enter "+tempTextEnter);
			char alpha=textEnter[stringCounter];
			print(alpha.ToString());
			if(char.IsLower(alpha))
			{
				tempTextEnter+=alpha;
			}
			stringCounter++;
		}
		
		// tempTextEnter is never cleared here, so a second call appends to the first result.
		Solve.solve_enter = tempTextEnter;
		Debug.Log("AfterSolveEnterTemp"+Solve.solve_enter);
	}


	//Gold calculation everytime alphabet is pressed
	private static void ProcessGold(string type)
	{
		int gold = 0;

		switch(type)
		{
		// A vowel costs a flat 250; a score of 1,000 becomes 750.
		case "BuyVowel":
			Debug.Log("BuyVowel");
			gold = int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands) - 250;
			break;
		case "NotFreePlayCorrect":
			// The wheel prize is paid once per revealed tile: a prize of 300 with 3 tiles adds
			// 900.
			gold = int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands) + GameUI.currentPrize * tiles.Length;
			if(Player.currentPlayer==0 && GameManager.Instance().bonusShield)
				Inventory.Instance().AddShield(1);
			break;
		case "FreePlayCorrect":
			// Free play pays a fixed 500 per tile, not the wheel prize.
			gold = int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands) + 500 * tiles.Length;
			break;
		case "Solved":
			if(GameManager.Instance().jackpot)
				gold = int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands) + Category.winScore + GameUI.currentPrize * tiles.Length;
			else
				gold = int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands) + Category.winScore;
			if(Player.currentPlayer==0 && GameManager.Instance().bonusShield)
				Inventory.Instance().AddShield(1);
			break;
		}
		
		// The "n0" format adds group separators, which the AllowThousands parse relies on when the
		// score is read back.
		Player.allPlayersScore[Player.currentPlayer].text=gold.ToString("n0");
		if(Player.currentPlayer==0)
			GameUI.gold=gold;
	}
	
	//Attach this script to the alphabets and depending on the tag name this function will reveal the alphabet in the box
	public static void AlphabetPress(string name) {
		SetClickable.Disable(name);
		used.Add(name);
		used_counter++;
		//resetTimerImage
		Timer.Instance().ResetImage();
		tiles = GameObject.FindGameObjectsWithTag(name+"_tile");
		// currentSolved counts revealed tiles; the win check compares it with
		// CreateTiles.wordLength.
		currentSolved += tiles.Length;
		//Counter for how many vowel and consonant that has been pressed
		if(tiles.Length>0){
			if(name=="a" || name=="e" || name=="i" || name=="o" || name=="u")
				vowel_counter++;
			else {
				cons_counter++;
			}
		}
		//Animate
		foreach(GameObject tile in tiles) {
			// A half-turn about y flips the tile to its front; a rotation.y of 1 is what later
			// marks a tile as revealed.
			iTween.RotateBy(tile, iTween.Hash("y", .5,"easeType", "easeInOutQuad", "delay", 0.0));
			for(int x=0;x<CreateTiles.spawnedText.Count;x++)
			{
				// The text box on the same spot is removed so spawnedText keeps only boxes still
				// to be filled.
				if(CreateTiles.spawnedText[x].transform.position == tile.transform.position)
				{
					Destroy(CreateTiles.spawnedText[x]);
					CreateTiles.spawnedText.RemoveAt(x);
					break;
				}
			}
		}

		SetClickable.Enable("Solve");
		if(int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands)>=250) {
			if(!used.Contains("a") || !used.Contains("e") || !used.Contains("i") || !used.Contains("o") || !used.Contains("u")) {
				SetClickable.Enable("BuyVowel");

			}
			else {
				SetClickable.Disable("BuyVowel");
			}
		}
		else {
			SetClickable.Disable("BuyVowel");
		}
		if(name=="a" || name=="e" || name=="i" || name=="o" || name=="u") {
			// Another vowel can be bought only with 250 gold and while some vowel in the phrase is
			// still hidden.
			if(int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands)>=250 && vowel_counter<CreateTiles.word_vol.Count) {
				if(Global._EN){
					message.text = "CORRECT! Buy a vowel, solve or spin again";
				}
				else{
					message.text = "BETUL! Beli huruf vokal, lengkapkan atau putar lagi";
				}
			}
			else {
				if(Global._EN){
					message.text = "CORRECT! Solve or spin again";
				}
				else{
					message.text = "BETUL! Lengkapkan atau putar lagi";
				}
				foreach(string v in vowels)
					SetClickable.Disable(v);
				
				SetClickable.Disable("BuyVowel");
				
			}
			// A vowel is charged even when it is not in the phrase; free play skips the charge.
			if(!freeplay) {
				ProcessGold("BuyVowel");
			}
			
			foreach(string use in used) {
				SetClickable.Disable(use);
			}
		}
		
		//Tile length greater than 0 depending on if the player clicked wrong or not
		if(tiles.Length>0) {
			//Sound
			if(!freeplay) {
				if(Player.currentPlayer==0)
					AudioSource.PlayClipAtPoint(GameManager.Instance().guessCorrectSound,Vector3.zero);
				ProcessGold("NotFreePlayCorrect");
			}
			else {
				ProcessGold("FreePlayCorrect");
			}
			
			//Check for buy vowel and disable if no more vowel to buy			
			SetClickable.Enable("Solve");
			if(int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands)>=250) {
				if(!used.Contains("a") || !used.Contains("e") || !used.Contains("i") || !used.Contains("o") || !used.Contains("u")) {
					SetClickable.Enable("BuyVowel");
					if(Global._EN){
						message.text = "CORRECT! Buy a vowel, solve or spin again";
					}
					else{
						message.text = "BETUL! Beli huruf vokal, lengkapkan atau putar lagi";
					}
					foreach(string vol in vowels) {
						SetClickable.Enable(vol);
					}
					
					//AI
					if(AI.singlePlayer && !AI.player1turn && currentSolved<CreateTiles.wordLength) {
						// wait() is not yielded here, so the AI spins straight away.
						wait();
						// A difficulty of 0 always spins; higher levels buy a vowel when they can.
						if(AI.AIDifficulty[Player.currentPlayer]==0) {
							wheel.CheckAnimState();
							AI.AISpin=true;
							GameUI.Spin();
						}
						else {
							if(int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands)>=250 && vowel_counter<CreateTiles.word_vol.Count) {
								AI.AIPlay("pickvow");
							}
							else {
								wheel.CheckAnimState();
								AI.AISpin=true;
								GameUI.Spin();
							}
						}
					}
				}
				else {				
					//Check for remaining consonant to spin and solve by disabling
					if(Global._EN){
						message.text = "CORRECT! Solve or spin again";
					}
					else{
						message.text = "BETUL! Lengkapkan atau putar lagi";
					}
					SetClickable.Disable("BuyVowel");
					
					//AI
					if(AI.singlePlayer && !AI.player1turn && currentSolved<CreateTiles.wordLength) {
						wait();
						wheel.CheckAnimState();
						AI.AISpin=true;
						GameUI.Spin();
					}
				}
			}
			else {
				//Check for remaining consonant to spin and solve by disabling
				
				if(Global._EN){
					message.text = "CORRECT! Solve or spin again";
				}
				else{
					message.text = "BETUL! Lengkapkan atau putar lagi";
				}
				SetClickable.Disable("BuyVowel");
				
				//AI
				if(AI.singlePlayer && !AI.player1turn && currentSolved<CreateTiles.wordLength) {
					wait();
					wheel.CheckAnimState();
					AI.AISpin=true;
					GameUI.Spin();
				}
			}
			
			
			foreach(string use in used) {
				SetClickable.Disable(use);
			}
		}
		else {
			//Add +1 to the player index as this player has already guessed wrong
			if(!freeplay) {
				//Sound
				if(Player.currentPlayer==0)
					AudioSource.PlayClipAtPoint(GameManager.Instance().guessWrongSound,Vector3.zero);
				
				// On a miss the turn moves to the next player, wrapping back to player 0.
				Player.currentPlayer++;
				if(Player.currentPlayer>(Player.noOfPlayers-1))
					Player.currentPlayer=0;
				
				if(Global._EN){
					message.text = Player.allPlayersName[Player.currentPlayer].text + "'s turn";
				}
				else{
					message.text = "Giliran " + Player.allPlayersName[Player.currentPlayer].text;
				}
				if(Global._EN){
					normalMessageText.text = "There is no " + name.ToUpper();
				}
				else{
					normalMessageText.text = "Tiada " + name.ToUpper();
				}
				CategoriesText.SwitchText(true);
				
				//AI
				if(AI.singlePlayer) {
					AI.NextTurn();
				}
				//Disable stuffs for player
				SetClickable.Disable("BuyVowel");
				foreach(string vol in vowels) {
					SetClickable.Disable(vol);
				}
			}
			else {
				if(Global._EN){
					message.text = "Spin again";
				}
				else{
					message.text = "Putar lagi";
				}
				if(Global._EN){
					normalMessageText.text = "There is no " + name.ToUpper();
				}
				else{
					normalMessageText.text = "Tiada " + name.ToUpper();
				}
				CategoriesText.SwitchText(true);
				// A free-play miss costs no turn but spends the free play.
				freeplay=false;
				//AI
				if(AI.singlePlayer && !AI.player1turn) {
					wait();
					wheel.CheckAnimState();
					AI.AISpin=true;
					GameUI.Spin();
				}
			}
		}
		// The human's buttons are only changed on the human's own turn.
		if(!AI.singlePlayer || AI.player1turn) {
			// Spinning stays possible only while some consonant in the phrase is still hidden.
			if(cons_counter<CreateTiles.word_con.Count) {
				SetClickable.Enable("Spin");
			} else {
				if(int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands)>=250) {
					if(!used.Contains("a") || !used.Contains("e") || !used.Contains("i") || !used.Contains("o") || !used.Contains("u")) {
						SetClickable.Enable("BuyVowel");
						
					}
				}
			}
		}
		//Disable all consonant after first spin
		foreach(string cons in consonants) {
			SetClickable.Disable(cons);
		}
		//Win
		if(currentSolved==CreateTiles.wordLength) {
			Timer.timerEnabled=false;
			if(Global._EN){
				message.text = Player.allPlayersName[Player.currentPlayer].text + " wins!";
			}
			else{
				message.text = Player.allPlayersName[Player.currentPlayer].text + " menang!";
			}
			ProcessGold("Solved");
			if(Player.currentPlayer==0)
				GameManager.Instance().SetWin();
			else
				GameManager.Instance().SetLose();
			//Disable anything that can be clicked
			SetClickable.Disable("Spin");
			SetClickable.Disable("Solve");
			SetClickable.Disable("BuyVowel");
			foreach(string v in vowels) {
				SetClickable.Disable(v);
			}
		}
		// The prize is spent after each press (after the win check, which pays it again with a
		// jackpot), so a new spin is needed before the next consonant.
		GameUI.currentPrize=0;
		// The bonus shield lasts one press and is cleared whether or not it was used.
		GameManager.Instance().bonusShield=false;
		GameUI.SaveGoldData();
	}

	/// <summary>
	/// Collects each hidden letter once, keeps one aside at random and reveals the rest, so one
	/// letter is left to find.
	/// </summary>
	public static void RemainingLetterFromWords()
	{
		System.Collections.Generic.List<string> remainingLetters = new System.Collections.Generic.List<string>();
		//Store all the remaining letter
		
		
		//Check if black letter rotation is 1
		for(int i=0;i<CreateTiles.spawnedBlock.Count;i++)
		{
			Debug.Log("Spawn Block name "+CreateTiles.spawnedBlock[i].name+" "+CreateTiles.spawnedBlock[i].transform.rotation);
			if(CreateTiles.spawnedBlock[i].transform.rotation.y==1)
			{
				// The loop below never runs on an empty list, so the first letter is added
				// separately.
				if(remainingLetters.Count==0)
				{
					remainingLetters.Add(CreateTiles.spawnedBlock[i].name[0].ToString().ToLower());
					
				}
				else
				{
					for(int letterCount=0;letterCount<remainingLetters.Count;letterCount++)
					{
						if(!remainingLetters.Contains(CreateTiles.spawnedBlock[i].name[0].ToString().ToLower()))
						{
							remainingLetters.Add(CreateTiles.spawnedBlock[i].name[0].ToString().ToLower());
						}
					}
				}
				
			}
		}
		
		Debug.Log("Remain Letter "+remainingLetters.Count);
		//Check if remaining letter more than 1, if there is then randomly select 1 letter and pass it to RandomShowAlphabetAtStart except
		if(remainingLetters.Count==1)
		{
			GameUI.currentPrize=5000;
		}
		else if(remainingLetters.Count>1)
		{
			// The int overload of Random.Range excludes the max, so any letter may be the one kept aside.
			remainingLetters.RemoveAt(Random.Range(0,remainingLetters.Count));
			for(int x=0;x<remainingLetters.Count;x++)
			{
				RandomShowAlphabetAtStart(remainingLetters[x]);
			}
		}
	}
	
	/// <summary>
	/// Same reveal steps as AlphabetPress, but with no gold, sound, messages or turn change.
	/// </summary>
	public static void RandomShowAlphabetAtStart(string name) {
		SetClickable.Disable(name);
		used.Add(name);
		used_counter++;
		tiles = GameObject.FindGameObjectsWithTag(name+"_tile");
		Debug.Log("Tiles "+tiles.Length);
		currentSolved += tiles.Length;
		//Counter for how many vowel and consonant that has been pressed
		if(tiles.Length>0){
			if(name=="a" || name=="e" || name=="i" || name=="o" || name=="u")
				vowel_counter++;
			else {
				cons_counter++;
			}
		}
		//Animate
		foreach(GameObject tile in tiles) {
			iTween.RotateBy(tile, iTween.Hash("y", .5,"easeType", "easeInOutQuad", "delay", 0.0));
			for(int x=0;x<CreateTiles.spawnedText.Count;x++)
			{
				if(CreateTiles.spawnedText[x].transform.position == tile.transform.position)
				{
					Destroy(CreateTiles.spawnedText[x]);
					CreateTiles.spawnedText.RemoveAt(x);
					break;
				}
			}
		}
		
		SetClickable.Enable("Solve");
	}
}
