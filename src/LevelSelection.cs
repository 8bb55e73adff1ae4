/*
 * Runs a menu scene where the camera and UI panels move between theme selection, level selection
 * and a carousel of five dog models, and where clicking a dog starts play. Start makes sure the
 * saved dog level exists, then works out which dogs and purchase pop-ups apply from PlayerPrefs.
 * After that it either opens theme selection for "Challenges" or, one second later, flies the
 * camera to the dog display. Update keeps the idle camera turning and refreshes the purchase state
 * while in level or dog selection. It also raycasts on mouse release: a hit on an unlocked dog
 * records that dog, builds a scene name from the mode, level and theme, and loads "LoadScene".
 * Camera and dog movement are iTween tweens whose OnComplete callbacks (DogToDisplay, DogStop,
 * IniPosiDog, LevelSelectionMenu) chain the steps, while mi_dogNumber, mb_btnPressed and
 * uMenuState hold the shared carousel and menu state. Choices and pop-up counters pass through
 * StaticVariables so they outlive this scene.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds every menu step of this scene in one component; the camera object it sits on is the one
/// Update rotates and the iTween camera paths move.
/// </summary>
public class LevelSelection : MonoBehaviour {

	/// <summary>
	/// Static access point to this menu. OnEnable fills it only when it is empty and OnDisable sets
	/// it back to null, so it is non-null only while an instance is enabled.
	/// </summary>
	public static LevelSelection ms_selectScript;

	/// <summary>
	/// Menu panels that are brought in with MoveInGUI and taken out with MoveOutGUI.
	/// ThemeSelectionMenu and LevelSelectionMenu swap the theme and level panels, and the dog
	/// selection panel comes in on the first arrival at the dog display.
	/// </summary>
	public UIparent ms_ThemeUI;
	public UIparent ms_LevelSelectionUI;
	public UIparent ms_DogSelectionUI;
	/// <summary>
	/// One panel per dog. DogToDisplay moves in only the panel matching mi_dogNumber and moves the
	/// other four out, and GoBackToLevelSelection moves all five out.
	/// </summary>
	public UIparent ms_dog1UI;
	public UIparent ms_dog2UI;
	public UIparent ms_dog3UI;
	public UIparent ms_dog4UI;
	public UIparent ms_dog5UI;

	/// <summary>
	/// While true, Update turns this object about the world up axis at 10 degrees per second. Start
	/// and LevelSelectionMenu turn it on, and DogSelectionCam turns it off so the turn does not
	/// fight the camera tweens.
	/// </summary>
	bool mb_isCamRotate;
	bool mb_levelSelection;
	bool mb_directionChosen;
	/// <summary>
	/// Gates bringing in the dog selection panel in DogToDisplay. It is set true on the path into
	/// dog selection, both from Start and from LevelSelectionMenu.
	/// </summary>
	bool mb_firstDogEntry;
	/// <summary>
	/// Seeded in Start from the y component of the rotation quaternion, which is not an angle in
	/// degrees, and raised by 10 on every frame the camera turns, so it counts frames rather than
	/// time.
	/// </summary>
	float mf_rotateCam;
	float mf_direction;
	Vector2 mv_startPosi;

	/// <summary>
	/// Turned on only by levelsDisplay, one second after entering level selection and only if the
	/// state is still level selection; Start, ThemeSelectionMenu and DogSelectionCam turn it off.
	/// </summary>
	public GameObject mg_cameraScroll;
	/// <summary>
	/// Level strip shown during level selection. DogToDisplay and Start turn it off, and
	/// levelsDisplay also hides it while the level purchase pop-up is up.
	/// </summary>
	public GameObject mg_levelScroll;
	/// <summary>
	/// Hidden together with the level strip while the level purchase pop-up shows, and restored by
	/// RemoveLvlPop.
	/// </summary>
	public GameObject mg_unlockLevel;

	/// <summary>
	/// Index, from 1 to 5, of the dog at the display. DogSelectionCam resets it to 1, and the
	/// display, movement, stop and reset methods each branch on it; a value outside 1 to 5 makes
	/// them do nothing, apart from the mb_btnPressed changes.
	/// </summary>
	public int mi_dogNumber;
	/// <summary>
	/// Hint faded by iTween: instantly hidden when leaving level selection, faded in by
	/// levelsDisplay and faded out again by RemoveScrollHint.
	/// </summary>
	public GUITexture mgui_scrollHint;
	/// <summary>
	/// Arrow textures whose enabled state DogToDisplay sets at the ends of the carousel: previous
	/// is off at dog 1 and on at dog 2, and next is on at dog 4 and off at dog 5.
	/// </summary>
	public GUITexture mgui_dogNext;
	public GUITexture mgui_dogPrev;
	
	/// <summary>
	/// Played by name through each dog's Animation component with CrossFade, so every dog model
	/// must carry clips with these same names.
	/// </summary>
	public AnimationClip anim_Idle;
	public AnimationClip anim_Walk;
	
	/// <summary>
	/// The five dog models. LevelSelectionMenu and IniPosiDog snap them to one shared starting
	/// position, and the carousel methods tween them along x and y only, leaving z unchanged.
	/// </summary>
	public GameObject mgo_dog1;
	public GameObject mgo_dog2;
	public GameObject mgo_dog3;
	public GameObject mgo_dog4;
	public GameObject mgo_dog5;

	/// <summary>
	/// Whether a click on the Dog2 to Dog5 tags starts a game; Dog1 needs no flag. OnEnable clears
	/// them, and DogUnlockedCheck sets them from progress and from the rate and share rewards.
	/// </summary>
	bool mb_dog2 = false;
	bool mb_dog3 = false;
	bool mb_dog4 = false;
	bool mb_dog5 = false;

	/// <summary>
	/// True from the moment DogModelNext or DogModelPrev starts tweens until DogStop or IniPosiDog
	/// clears it. For example, moving to dog 2, the outgoing tween ends at 0.2 + 1.2 = 1.4 s and
	/// calls IniPosiDog, which clears it 0.05 s before the incoming one ends at 1.45 s and calls
	/// DogStop.
	/// </summary>
	public bool mb_btnPressed;

	/// <summary>
	/// Objects deactivated one by one by DogUnlockedCheck as each dog unlocks, and all together by
	/// RemoveUnlockDog. Nothing shown here activates them again.
	/// </summary>
	public GameObject mg_dog2Board;
	public GameObject mg_dog3Board;
	public GameObject mg_dog4Board;
	public GameObject mg_dog5Board;

	//Level Lock
	public GUITexture mgui_lock2;
	/// <summary>
	/// Lock icons for levels 2 to 10, from mgui_lock2 above through mgui_lock10. levelLockDisplay
	/// shows all nine and then hides those up to the unlocked count of the selected theme.
	/// </summary>
	public GUITexture mgui_lock3;
	public GUITexture mgui_lock4;
	public GUITexture mgui_lock5;
	public GUITexture mgui_lock6;
	public GUITexture mgui_lock7;
	public GUITexture mgui_lock8;
	public GUITexture mgui_lock9;
	public GUITexture mgui_lock10;

	/// <summary>
	/// Started when the camera arrives at the dog display and stopped when going back to level
	/// selection.
	/// </summary>
	public AudioSource maudio_dogSelection;

	//----Unlock Levels-----
	public EnumClass.MenuState uMenuState;

	/// <summary>
	/// Set by CheckForUnlocks. They allow the dog and level purchase pop-ups, which then show only
	/// on every third visit and only while StaticVariables says that group is not yet unlocked.
	/// </summary>
	bool mb_showDogPop;
	bool mb_showLvlPop;

	/// <summary>
	/// Purchase pop-ups. ShowDogBuy opens the dog one and RemoveDogPop closes it; levelsDisplay
	/// opens the level one and RemoveLvlPop closes it.
	/// </summary>
	public GameObject mg_lvlUnlockPop;
	public GameObject mg_dogUnlockPop;

	/// <summary>
	/// Buy buttons that CheckLockState hides through HideIt once dogs or levels count as fully
	/// unlocked.
	/// </summary>
	public HideBuyBtn btnDog;
	public HideBuyBtn btnLevel;

	/// <summary>
	/// Registers this instance when no other is registered, and clears the dog unlock flags, which
	/// Start then rebuilds through DogUnlockedCheck.
	/// </summary>
	void OnEnable()
    {
		if (ms_selectScript == null)
		{
			ms_selectScript = this;
		}
		
		mb_dog2 = false;
		mb_dog3 = false;
		mb_dog4 = false;
		mb_dog5 = false;
    }
	
	/// <summary>
	/// Clears the static handle so other scripts see no menu after this one is disabled or
	/// destroyed.
	/// </summary>
	void OnDisable()
    {
		if (ms_selectScript != null)
		{
			ms_selectScript = null;
		}
    }

	/// <summary>
	/// The order matters. The dog level key must exist before CheckForUnlocks reads it, and the
	/// pop-up flags must be set before any pop-up check runs. RemoveLvlPop switches the level strip
	/// on, which is why the strip is turned off again after it.
	/// </summary>
	void Start () {

		// First run only: seeds the current dog level at 1 so the comparisons with 12 in
		// CheckForUnlocks and CheckLockState read a stored value.
		if (!PlayerPrefs.HasKey(GameDataSave.pref_sCurrentDogLevel))
		{
			PlayerPrefs.SetInt(GameDataSave.pref_sCurrentDogLevel, 1);
		}

		// Computes the pop-up permissions, unlocks the dogs earned so far, and starts with both
		// purchase pop-ups closed.
		CheckForUnlocks();
		DogUnlockedCheck();
		RemoveDogPop();
		RemoveLvlPop();
		
		mb_btnPressed = false;

		// RemoveLvlPop has just turned the strip on; the scene starts outside level selection, so
		// it is hidden again here.
		mg_levelScroll.SetActive(false);
		mg_cameraScroll.gameObject.SetActive( false );
		mb_levelSelection = false;
		mf_rotateCam = transform.rotation.y;
		mb_isCamRotate = true;



		// Challenges mode opens the theme picker at once. Every other mode goes to the dog
		// carousel after one second through Invoke, which finds DogSelectionCam by its name
		// string, so renaming that method breaks this call without a compile error.
		if (StaticVariables.sv_selectedGameMode == "Challenges")
		{
			ThemeSelectionMenu();
		}
		else
		{
			mb_firstDogEntry = true;
			Invoke("DogSelectionCam", 1f);
		}
		// Runs once here because Update only calls it in level or dog selection. Without this
		// call, a player entering theme selection would see the boards and buy buttons until
		// reaching those states.
		CheckLockState();

		AdsManager.mee.loadAdmobNow();
	}

	/// <summary>
	/// Each frame: refreshes purchase state in the two selection states, turns the idle camera, and
	/// on mouse release starts the game for a clicked, unlocked dog.
	/// </summary>
	void Update () {

		// Reads PlayerPrefs every frame in these two states, so an unlock written elsewhere, such
		// as by a purchase, takes effect on the next frame.
		if (uMenuState == EnumClass.MenuState.levelSelection || uMenuState == EnumClass.MenuState.dogSelection)
		{
			CheckLockState();
		}
		
		if (mb_isCamRotate)
        {
            // Grows by 10 per frame regardless of frame rate, so at 60 fps it rises by 600 per
            // second while the actual turn is 10 degrees per second.
            mf_rotateCam += 10f;
            // Time.deltaTime scales the turn to 10 degrees per second; at 60 fps that is about
            // 0.167 degrees per frame.
            transform.Rotate(Vector3.up, Time.deltaTime * 10f);
        }

		RaycastHit mrch_info;
		// Ray from the main camera through the pointer position, used only if the button was
		// released this frame.
		Ray mray_touch = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// Acts only on release of the primary button and only on the first collider within 200
		// units; a miss, or a hit on a tag not listed below, does nothing.
		if (Input.GetMouseButtonUp(0) && Physics.Raycast(mray_touch, out mrch_info, 200))
		{
			// Dog1 needs no unlock flag. The other tags also need their mb_dog flag, so a click on
			// a locked dog falls through every branch with no effect.
			if (mrch_info.transform.tag == "Dog1")
            {
				Debug.Log("DOG1");
				StaticVariables.sv_selectedDog = "Dog1";
                
				// The Challenges scene name is a theme prefix plus the level name. A theme of
				// "City" gives "City_", and any other theme, null included, gives "Village_". For
				// example, "City" with "Level3" gives "City_Level3", and then "LoadScene" is
				// loaded with that target stored in sv_LoadScene.
				if (StaticVariables.sv_selectedGameMode == "Challenges") { 
	                switch (StaticVariables.sv_selectedlvl){
	                    
	                    // Only "Level1" to "Level10" match. Any other level value loads nothing,
	                    // but sv_selectedDog has already been changed.
	                    case "Level1":
							
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level1";
			                    	Application.LoadLevel("LoadScene");
									break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level1";
			                    	Application.LoadLevel("LoadScene");
									break;
							}
							
	                    break;
	                    case "Level2":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level2";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level2";
									Application.LoadLevel("LoadScene");
								break;
							}
			                
	                    break;
	                    case "Level3":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level3";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level3";
									Application.LoadLevel("LoadScene");
								break;
							}
	                    break;
	                    case "Level4":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level4";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level4";
									Application.LoadLevel("LoadScene");
								break;
							}
	                    break;
	                    case "Level5":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level5";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level5";
									Application.LoadLevel("LoadScene");
								break;
							}
	                    break;
	                    case "Level6":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level6";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level6";
									Application.LoadLevel("LoadScene");
								break;
							}
	                    break;
	                    case "Level7":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level7";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level7";
									Application.LoadLevel("LoadScene");
								break;
							}
	                    break;
	                    case "Level8":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level8";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level8";
									Application.LoadLevel("LoadScene");
								break;
							}
	                    break;
	                    case "Level9":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level9";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level9";
									Application.LoadLevel("LoadScene");
								break;
							}
	                    break;
	                    case "Level10":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level10";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level10";
									Application.LoadLevel("LoadScene");
								break;
							}
	                    break;
	                }
                }
                else if (StaticVariables.sv_selectedGameMode == "FreeRoam")
                {
                    StaticVariables.sv_LoadScene = "FreeRoam";
                    Application.LoadLevel("LoadScene");
                }
				
            }
            else if (mrch_info.transform.tag == "Dog2" && mb_dog2 == true)
            {
				Debug.Log("DOG2");
				StaticVariables.sv_selectedDog = "Dog2";
				
				// Builds the same theme-plus-level scene name as the Dog1 branch; only the
				// recorded dog differs.
				if (StaticVariables.sv_selectedGameMode == "Challenges") { 
	                switch (StaticVariables.sv_selectedlvl){
	                    
	                    case "Level1":
							
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level1";
			                    	Application.LoadLevel("LoadScene");
									break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level1";
			                    	Application.LoadLevel("LoadScene");
									break;
							}
							
	                    break;
	                    case "Level2":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level2";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level2";
									Application.LoadLevel("LoadScene");
								break;
							}
			                
	                    break;
	                    case "Level3":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level3";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level3";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level4":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level4";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level4";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level5":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level5";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level5";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level6":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level6";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level6";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level7":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level7";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level7";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level8":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level8";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level8";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level9":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level9";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level9";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level10":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level10";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level10";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                }
                }
                else if (StaticVariables.sv_selectedGameMode == "FreeRoam")
                {
                    StaticVariables.sv_LoadScene = "FreeRoam";
                    Application.LoadLevel("LoadScene");
                }
			}
			else if (mrch_info.transform.tag == "Dog3" && mb_dog3 == true)
            {
				Debug.Log("DOG3");
				StaticVariables.sv_selectedDog = "Dog3";
				
				// Same scene mapping again; any level outside Level1 to Level10 loads nothing.
				if (StaticVariables.sv_selectedGameMode == "Challenges") { 
	                switch (StaticVariables.sv_selectedlvl){
	                    
	                    case "Level1":
							
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level1";
			                    	Application.LoadLevel("LoadScene");
									break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level1";
			                    	Application.LoadLevel("LoadScene");
									break;
							}
							
	                    break;
	                    case "Level2":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level2";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level2";
									Application.LoadLevel("LoadScene");
								break;
							}
			                
	                    break;
	                    case "Level3":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level3";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level3";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level4":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level4";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level4";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level5":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level5";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level5";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level6":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level6";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level6";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level7":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level7";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level7";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level8":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level8";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level8";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level9":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level9";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level9";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level10":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level10";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level10";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                }
                }
                else if (StaticVariables.sv_selectedGameMode == "FreeRoam")
                {
                    StaticVariables.sv_LoadScene = "FreeRoam";
                    Application.LoadLevel("LoadScene");
                }
				
			}
			else if (mrch_info.transform.tag == "Dog4" && mb_dog4 == true)
            {
				Debug.Log("DOG4");
				StaticVariables.sv_selectedDog = "Dog4";
				
				// Same scene mapping; only the recorded dog name differs from the branches above.
				if (StaticVariables.sv_selectedGameMode == "Challenges") { 
	                switch (StaticVariables.sv_selectedlvl){
	                    
	                    case "Level1":
							
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level1";
			                    	Application.LoadLevel("LoadScene");
									break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level1";
			                    	Application.LoadLevel("LoadScene");
									break;
							}
							
	                    break;
	                    case "Level2":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level2";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level2";
									Application.LoadLevel("LoadScene");
								break;
							}
			                
	                    break;
	                    case "Level3":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level3";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level3";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level4":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level4";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level4";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level5":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level5";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level5";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level6":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level6";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level6";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level7":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level7";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level7";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level8":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level8";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level8";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level9":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level9";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level9";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level10":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level10";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level10";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                }
                }
                else if (StaticVariables.sv_selectedGameMode == "FreeRoam")
                {
                    StaticVariables.sv_LoadScene = "FreeRoam";
                    Application.LoadLevel("LoadScene");
                }
				
			}
			else if (mrch_info.transform.tag == "Dog5" && mb_dog5 == true)
            {
				Debug.Log("DOG5");
				StaticVariables.sv_selectedDog = "Dog5";
				
				// Same scene mapping as the other dogs.
				if (StaticVariables.sv_selectedGameMode == "Challenges") { 
	                switch (StaticVariables.sv_selectedlvl){
	                    
	                    case "Level1":
							
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level1";
			                    	Application.LoadLevel("LoadScene");
									break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level1";
			                    	Application.LoadLevel("LoadScene");
									break;
							}
							
	                    break;
	                    case "Level2":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level2";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level2";
									Application.LoadLevel("LoadScene");
								break;
							}
			                
	                    break;
	                    case "Level3":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level3";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level3";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level4":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level4";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level4";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level5":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level5";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level5";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level6":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level6";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level6";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level7":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level7";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level7";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level8":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level8";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level8";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level9":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level9";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level9";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                    case "Level10":
							switch (StaticVariables.sv_selectedTheme)
							{
								case "City":
									StaticVariables.sv_LoadScene = "City_Level10";
									Application.LoadLevel("LoadScene");
								break;
								default:
									StaticVariables.sv_LoadScene = "Village_Level10";
									Application.LoadLevel("LoadScene");
								break;
							}
			                break;
	                }
                }
                else if (StaticVariables.sv_selectedGameMode == "FreeRoam")
                {
                    StaticVariables.sv_LoadScene = "FreeRoam";
                    Application.LoadLevel("LoadScene");
                }
				
			}

		}
		
	}

	/// <summary>
	/// Switches to the theme picker. The hint vanishes at once because the fade time is 0, the
	/// camera scroll is turned off, and the state change also stops Update from calling
	/// CheckLockState.
	/// </summary>
	public void ThemeSelectionMenu()
	{
		iTween.FadeTo(mgui_scrollHint.gameObject, iTween.Hash("alpha", 0f,
		                                                      	"time", 0,
		                                                      	"delay", 0));
		mg_cameraScroll.gameObject.SetActive( false );

		ms_ThemeUI.MoveInGUI();
		ms_LevelSelectionUI.MoveOutGUI();
		uMenuState = EnumClass.MenuState.themeSelection;

	}

    /// <summary>
    /// Entered directly, and as the OnComplete of the reverse camera path in
    /// GoBackToLevelSelection. It resets all five dogs to the shared start position and walk
    /// animation so the next carousel begins from the same layout.
    /// </summary>
    public void LevelSelectionMenu()
    {
		mgo_dog1.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
		mgo_dog2.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
		mgo_dog3.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
		mgo_dog4.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
		mgo_dog5.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);

		mgo_dog1.GetComponent<Animation>().CrossFade(anim_Walk.name);
		mgo_dog2.GetComponent<Animation>().CrossFade(anim_Walk.name);
		mgo_dog3.GetComponent<Animation>().CrossFade(anim_Walk.name);
		mgo_dog4.GetComponent<Animation>().CrossFade(anim_Walk.name);
		mgo_dog5.GetComponent<Animation>().CrossFade(anim_Walk.name);

        mg_levelScroll.SetActive( true );
		
		// Re-arms the dog panel entry and restarts the idle camera turn stopped by
		// DogSelectionCam.
		mb_firstDogEntry = true;
		mb_isCamRotate = true;
		
		ms_ThemeUI.MoveOutGUI();
		ms_LevelSelectionUI.MoveInGUI();
		
		// StartCoroutine runs levelsDisplay only up to its first wait, so the state set two lines
		// below is already in place when the coroutine checks it one second later.
		StartCoroutine(levelsDisplay(1f));
		
		uMenuState = EnumClass.MenuState.levelSelection;

		//Pop Level Unlock
		StaticVariables.sv_popCountLvl++;
    }

    /// <summary>
    /// Reverses the trip to the dog display. The dog audio and panels go, the camera runs the
    /// CamToPark path backwards over 2 s, and it turns to y = 90 over 2.1 s.
    /// </summary>
    public void GoBackToLevelSelection()
    {
		maudio_dogSelection.Stop();
		
		ms_dog1UI.MoveOutGUI();
		ms_dog2UI.MoveOutGUI();
		ms_dog3UI.MoveOutGUI();
		ms_dog4UI.MoveOutGUI();
		ms_dog5UI.MoveOutGUI();
		ms_DogSelectionUI.MoveOutGUI();

        	// LevelSelectionMenu runs when this 2.0 s move ends, which is 0.1 s before the
        	// rotation finishes.
        	iTween.MoveTo( gameObject, iTween.Hash("name", "CamToPark", "path", iTweenPath.GetPathReversed("CamToPark"),
        	                                    "time", 2.0f,
        	                                    "delay", 0,
        	                                    "easetype", iTween.EaseType.linear,
        	                                    "OnComplete", "LevelSelectionMenu",
        	                                    "OnCompleteTarget", gameObject));
		
        	iTween.RotateTo( gameObject, iTween.Hash("x", 0,
    		                                         "y", 90,
    		                                         "z", 0,
		                                             "time", 2.1f,
		                                             "delay", 0,
		                                             "easetype", iTween.EaseType.easeOutSine));
    }
	
	/// <summary>
	/// Moves from any menu to the dog carousel. Start's Invoke and LevelLockCheck call it, and it
	/// always starts the carousel again at dog 1.
	/// </summary>
	public void DogSelectionCam()
    {
		iTween.FadeTo(mgui_scrollHint.gameObject, iTween.Hash("alpha", 0f,
		                                                      "time", 0,
		                                                      "delay", 0));
		mi_dogNumber = 1;
		// Stops the idle turn so it does not fight the camera tweens below.
		mb_isCamRotate = false;

		ms_ThemeUI.MoveOutGUI();
		ms_LevelSelectionUI.MoveOutGUI();
		
		mg_cameraScroll.gameObject.SetActive(false);
		
        	// Follows the CamToPark path forwards over 2 s, the same path GoBackToLevelSelection
        	// runs in reverse.
        	iTween.MoveTo( gameObject, iTween.Hash("name", "CamToPark", "path", iTweenPath.GetPath("CamToPark"),
        	                                    "time", 2.0f,
        	                                    "delay", 0,
        	                                    "easetype", iTween.EaseType.easeOutSine));
		
        	// The rotation lasts 2.1 s, longer than the 2.0 s move, so DogToDisplay, attached
        	// here, runs only after both tweens are done.
        	iTween.RotateTo( gameObject, iTween.Hash("x", 0,
    		                                         "y", 0,
    		                                         "z", 0,
		                                             "time", 2.1f,
		                                             "delay", 0,
		                                             "easetype", iTween.EaseType.easeOutSine,
                                                     "OnComplete", "DogToDisplay",
                                                     "OnCompleteTarget", this.gameObject));

		uMenuState = EnumClass.MenuState.dogSelection;

		// Counts every entry to the dog carousel. The pop-up is scheduled only on multiples of 3,
		// only while mb_showDogPop holds and only while dogs are not marked unlocked. At 2.5 s it
		// appears 0.4 s after the camera arrives.
		StaticVariables.sv_popCountDog++;
		if (mb_showDogPop)
		{
			if (StaticVariables.sv_popCountDog % 3 == 0)
			{
				if (!StaticVariables.sv_unlockedDogs)
				{
					Invoke("ShowDogBuy", 2.5f);
				}
			}
		}
    }

	/// <summary>
	/// Runs when the camera arrives. It starts the dog audio, hides the level strip, and shows the
	/// panel for the current dog while moving the other four out.
	/// </summary>
	public void DogToDisplay()
	{
		maudio_dogSelection.Play();
		mg_levelScroll.SetActive(false);

		// Brings in the shared dog selection panel when the entry flag is set; the flag is left
		// true afterwards.
		if (mb_firstDogEntry)
		{
			mb_firstDogEntry = true;
			ms_DogSelectionUI.MoveInGUI();
		}
		
		// At dog 1 the previous arrow is turned off and dog 1 walks in through DogModelNext. Dog 3
		// changes neither arrow, so it keeps whatever state dogs 2 and 4 left.
		if (mi_dogNumber == 1)
		{
			mgui_dogPrev.enabled = false;
			DogModelNext();
			ms_dog1UI.MoveInGUI();
			ms_dog2UI.MoveOutGUI();
			ms_dog3UI.MoveOutGUI();
			ms_dog4UI.MoveOutGUI();
			ms_dog5UI.MoveOutGUI();
		}
		else if (mi_dogNumber == 2)
		{
			mgui_dogPrev.enabled = true;
			ms_dog1UI.MoveOutGUI();
			ms_dog2UI.MoveInGUI();
			ms_dog3UI.MoveOutGUI();
			ms_dog4UI.MoveOutGUI();
			ms_dog5UI.MoveOutGUI();
		}
		else if (mi_dogNumber == 3)
		{
			ms_dog1UI.MoveOutGUI();
			ms_dog2UI.MoveOutGUI();
			ms_dog3UI.MoveInGUI();
			ms_dog4UI.MoveOutGUI();
			ms_dog5UI.MoveOutGUI();
		}
		else if (mi_dogNumber == 4)
		{
			mgui_dogNext.enabled = true;
			ms_dog1UI.MoveOutGUI();
			ms_dog2UI.MoveOutGUI();
			ms_dog3UI.MoveOutGUI();
			ms_dog4UI.MoveInGUI();
			ms_dog5UI.MoveOutGUI();
		}
		else if (mi_dogNumber == 5)
		{
			mgui_dogNext.enabled = false;
			ms_dog1UI.MoveOutGUI();
			ms_dog2UI.MoveOutGUI();
			ms_dog3UI.MoveOutGUI();
			ms_dog4UI.MoveOutGUI();
			ms_dog5UI.MoveInGUI();
		}
	}

    /// <summary>
    /// Walks in the dog given by mi_dogNumber and, for dogs 2 to 5, walks the dog before it further
    /// along. The outgoing dog starts 0.2 s later and goes to x = 116.3975, then IniPosiDog resets
    /// it. The incoming dog starts 0.25 s later, stops at x = 148.7285, and DogStop sets it to
    /// idle.
    /// </summary>
    public void DogModelNext()
    {
		mb_btnPressed = true;

		if (mi_dogNumber == 1)
		{
			// Dog 1 has no predecessor, so only it moves; it starts at once and arrives after 1.2
			// s.
			iTween.MoveTo(mgo_dog1.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "DogStop",
					                                             "OnCompleteTarget", this.gameObject));
		}
		else if (mi_dogNumber == 2)
		{
			// Switches the outgoing dog back to walking, since DogStop left it idle when it
			// arrived.
			mgo_dog1.GetComponent<Animation>().CrossFade(anim_Walk.name);

			iTween.MoveTo(mgo_dog1.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.2f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "IniPosiDog",
					                                             "OnCompleteTarget", this.gameObject));

			iTween.MoveTo(mgo_dog2.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.25f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "DogStop",
					                                             "OnCompleteTarget", this.gameObject));
		}
		else if (mi_dogNumber == 3)
		{
			mgo_dog2.GetComponent<Animation>().CrossFade(anim_Walk.name);

			iTween.MoveTo(mgo_dog2.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.2f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "IniPosiDog",
					                                             "OnCompleteTarget", this.gameObject));

			iTween.MoveTo(mgo_dog3.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.25f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "DogStop",
					                                             "OnCompleteTarget", this.gameObject));
		}
		else if (mi_dogNumber == 4)
		{
			mgo_dog3.GetComponent<Animation>().CrossFade(anim_Walk.name);

			iTween.MoveTo(mgo_dog3.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.2f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "IniPosiDog",
					                                             "OnCompleteTarget", this.gameObject));

			iTween.MoveTo(mgo_dog4.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.25f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "DogStop",
					                                             "OnCompleteTarget", this.gameObject));
		}
		else if (mi_dogNumber == 5)
		{
			mgo_dog4.GetComponent<Animation>().CrossFade(anim_Walk.name);

			iTween.MoveTo(mgo_dog4.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.2f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "IniPosiDog",
					                                             "OnCompleteTarget", this.gameObject));

			iTween.MoveTo(mgo_dog5.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.25f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "DogStop",
					                                             "OnCompleteTarget", this.gameObject));
		}
		
    }

    /// <summary>
    /// Mirror of DogModelNext for going back. The dog after mi_dogNumber walks out to x = 116.3975
    /// and dog mi_dogNumber walks in to x = 148.7285 with no delay. For example, at 2, dog 3 leaves
    /// while dog 2 returns. Only values 1 to 4 move anything.
    /// </summary>
    public void DogModelPrev()
    {
		mb_btnPressed = true;

		if (mi_dogNumber == 1)
		{
			mgo_dog2.GetComponent<Animation>().CrossFade(anim_Walk.name);

			iTween.MoveTo(mgo_dog2.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.2f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "IniPosiDog",
					                                             "OnCompleteTarget", this.gameObject));

			iTween.MoveTo(mgo_dog1.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "DogStop",
					                                             "OnCompleteTarget", this.gameObject));
		}
		else if (mi_dogNumber == 2)
		{
			mgo_dog3.GetComponent<Animation>().CrossFade(anim_Walk.name);

			iTween.MoveTo(mgo_dog3.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.2f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "IniPosiDog",
					                                             "OnCompleteTarget", this.gameObject));

			iTween.MoveTo(mgo_dog2.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "DogStop",
					                                             "OnCompleteTarget", this.gameObject));
		}
		else if (mi_dogNumber == 3)
		{
			mgo_dog4.GetComponent<Animation>().CrossFade(anim_Walk.name);

			iTween.MoveTo(mgo_dog4.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.2f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "IniPosiDog",
					                                             "OnCompleteTarget", this.gameObject));

			iTween.MoveTo(mgo_dog3.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "DogStop",
					                                             "OnCompleteTarget", this.gameObject));
		}
		else if (mi_dogNumber == 4)
		{
			mgo_dog5.GetComponent<Animation>().CrossFade(anim_Walk.name);

			iTween.MoveTo(mgo_dog5.gameObject, iTween.Hash("x", 116.3975f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0.2f,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "IniPosiDog",
					                                             "OnCompleteTarget", this.gameObject));

			iTween.MoveTo(mgo_dog4.gameObject, iTween.Hash("x", 148.7285f, "y", -0.1074042f,
					                                             "time", 1.2f,
					                                             "delay", 0,
					                                             "easetype", iTween.EaseType.linear,
					                                             "OnComplete", "DogStop",
					                                             "OnCompleteTarget", this.gameObject));
		}
		
    }

    /// <summary>
    /// OnComplete of the incoming dog's tween. It clears the busy flag and idles the dog that
    /// mi_dogNumber names at that moment, so the index must not change while that tween runs.
    /// </summary>
    public void DogStop()
    {
		mb_btnPressed = false;
		
		if (mi_dogNumber == 1)
        {
			mgo_dog1.GetComponent<Animation>().CrossFade(anim_Idle.name);
        }
        else if (mi_dogNumber == 2)
        {
			mgo_dog2.GetComponent<Animation>().CrossFade(anim_Idle.name);
        }
        else if (mi_dogNumber == 3)
        {
			mgo_dog3.GetComponent<Animation>().CrossFade(anim_Idle.name);
        }
        else if (mi_dogNumber == 4)
        {
			mgo_dog4.GetComponent<Animation>().CrossFade(anim_Idle.name);
        }
        else if (mi_dogNumber == 5)
        {
			mgo_dog5.GetComponent<Animation>().CrossFade(anim_Idle.name);
        }
    }

    /// <summary>
    /// OnComplete of the outgoing dog's tween. It snaps the neighbours on both sides of the current
    /// dog back to the shared start, so one method serves both directions. For example, at 3 it
    /// resets dogs 2 and 4, whichever one actually walked out.
    /// </summary>
    public void IniPosiDog()
    {
		
		if (mi_dogNumber == 1)
        {
			mgo_dog2.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        }
        else if (mi_dogNumber == 2)
        {
			mgo_dog1.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
			mgo_dog3.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        }
        else if (mi_dogNumber == 3)
        {
			mgo_dog2.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
			mgo_dog4.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        }
        else if (mi_dogNumber == 4)
        {
			mgo_dog3.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
			mgo_dog5.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        }
        else if (mi_dogNumber == 5)
        {
			mgo_dog4.transform.position = new Vector3(176.3635f, 0.2160027f, 79.81f);
        }
		
		mb_btnPressed = false;
    }
	
	/// <summary>
	/// One second after level selection opens, it fades the scroll hint in over 0.1 s, and if the
	/// menu is still in level selection it turns on the camera scroll and may open the level
	/// purchase pop-up.
	/// </summary>
	IEnumerator levelsDisplay(float _delay){
		
		yield return new WaitForSeconds(_delay); //Delay feature.
		iTween.FadeTo(mgui_scrollHint.gameObject, iTween.Hash("alpha", 1f,
		                                                      "time", .1f,
		                                                      "delay", 0));
		if (uMenuState == EnumClass.MenuState.levelSelection)
		{
			mg_cameraScroll.gameObject.SetActive( true );
		
			if (mb_showLvlPop)
			{	
				// The same every-third-visit rule as the dog pop-up, using the counter
				// LevelSelectionMenu raised. It shows only while level unlocks are allowed to pop
				// up and levels are not yet marked unlocked.
				if (StaticVariables.sv_popCountLvl % 3 == 0)
				{
					if (!StaticVariables.sv_unlockedLevels)
					{
						// Hides the level strip and its unlock button and blocks swiping while the
						// pop-up is open; RemoveLvlPop undoes each of these.
						mg_unlockLevel.SetActive(false);
						mg_levelScroll.SetActive(false);
						SwipeScript.mb_cantSwipe = true;
						mg_lvlUnlockPop.SetActive( true );
					}
				}
			}
			
		}		
		// Runs whatever the state, so the hint faded in above stays for about 1 s before its 1 s
		// fade out.
		RemoveScrollHint();
	}
	
	public void RemoveScrollHint()
    {
		// Fades out over 1 s after a 1 s delay; the other callers fade it out instantly with time
		// 0.
		iTween.FadeTo(mgui_scrollHint.gameObject, iTween.Hash("alpha", 0f,
		                                                      "time", 1.0f,
		                                                      "delay", 1.0f));
		
    }
	
	/// <summary>
	/// Unlocks dogs in tiers, using whichever theme has more levels unlocked. At 3 or more dog 2
	/// unlocks, at 5 dog 3, at 7 dog 4 and at 9 dog 5. For example, City 6 and Village 2 unlock
	/// dogs 2 and 3.
	/// </summary>
	public void DogUnlockedCheck()
	{
		if (
		    PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) >= 9 ||
		    PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) >= 9
		    )
		{
			mb_dog2 = true;
			mg_dog2Board.SetActive(false);
			mb_dog3 = true;
			mg_dog3Board.SetActive(false);
			mb_dog4 = true;
			mg_dog4Board.SetActive(false);
			mb_dog5 = true;
			mg_dog5Board.SetActive(false);
		}
		else if (
		         PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) >= 7 ||
		         PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) >= 7
		         )
		{
			mb_dog2 = true;
			mg_dog2Board.SetActive(false);
			mb_dog3 = true;
			mg_dog3Board.SetActive(false);
			mb_dog4 = true;
			mg_dog4Board.SetActive(false);
		}
		else if (
		         PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) >= 5 ||
		         PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) >= 5
		         )
		{
			mb_dog2 = true;
			mg_dog2Board.SetActive(false);
			mb_dog3 = true;
			mg_dog3Board.SetActive(false);
		}
		else if (
		         PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) >= 3 ||
		         PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) >= 3
		         )
		{
			mb_dog2 = true;
			mg_dog2Board.SetActive(false);
		}
		else
		{
			// Below 3 in both themes all flags are cleared. The boards are left as they were, and
			// the rate and share checks below can still unlock dogs 3 and 4.
			mb_dog2 = false;
			mb_dog3 = false;
			mb_dog4 = false;
			mb_dog5 = false;
		}
		
		// Rating and sharing each open their reward dog whatever the tier.
		if ( PlayerPrefs.GetString(GameEnums.rateme) == "true" )
        {
            mb_dog3 = true;
            mg_dog3Board.SetActive(false);
        }
        if ( PlayerPrefs.GetString(GameEnums.shareme) == "true" )
        {
            mb_dog4 = true;
            mg_dog4Board.SetActive(false);
        }
	}
	
	/// <summary>
	/// Lets a level proceed to the dog carousel only if its number is within the unlocked count of
	/// the selected theme. For example, with City at 4, levels 1 to 4 proceed and level 5 is
	/// ignored. A theme other than "City" or "Village" lets nothing through.
	/// </summary>
	public void LevelLockCheck(int _levelNumber)
	{
		if (StaticVariables.sv_selectedTheme == "City")
		{
			if (_levelNumber <= PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked))
			{
				print(_levelNumber);
				DogSelectionCam();
			}
		}
		else if (StaticVariables.sv_selectedTheme == "Village")
		{
			if (_levelNumber <= PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked))
			{
				DogSelectionCam();
			}
		}
		
		
	}
	
	/// <summary>
	/// Shows all nine lock icons, then hides icons 2 to N, where N is the unlocked count of the
	/// selected theme, capped at 10. For example, Village at 4 hides locks 2, 3 and 4 and leaves 5
	/// to 10 showing. N of 0 or 1, or an unknown theme, leaves all nine showing.
	/// </summary>
	public void levelLockDisplay()
	{
		mgui_lock2.gameObject.SetActive(true);
		mgui_lock3.gameObject.SetActive(true);
		mgui_lock4.gameObject.SetActive(true);
		mgui_lock5.gameObject.SetActive(true);
		mgui_lock6.gameObject.SetActive(true);
		mgui_lock7.gameObject.SetActive(true);
		mgui_lock8.gameObject.SetActive(true);
		mgui_lock9.gameObject.SetActive(true);
		mgui_lock10.gameObject.SetActive(true);
		
		if (StaticVariables.sv_selectedTheme == "City")
		{
			if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 2)
			{
				mgui_lock2.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 3)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 4)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 5)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 6)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 7)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 8)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) == 9)
			{	
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
				mgui_lock9.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) >= 10)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
				mgui_lock9.gameObject.SetActive(false);
				mgui_lock10.gameObject.SetActive(false);
			}
		}
		else if (StaticVariables.sv_selectedTheme == "Village")
		{
			if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 2)
			{
				mgui_lock2.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 3)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 4)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 5)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 6)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 7)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 8)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) == 9)
			{	
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
				mgui_lock9.gameObject.SetActive(false);
			}
			else if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) >= 10)
			{
				mgui_lock2.gameObject.SetActive(false);
				mgui_lock3.gameObject.SetActive(false);
				mgui_lock4.gameObject.SetActive(false);
				mgui_lock5.gameObject.SetActive(false);
				mgui_lock6.gameObject.SetActive(false);
				mgui_lock7.gameObject.SetActive(false);
				mgui_lock8.gameObject.SetActive(false);
				mgui_lock9.gameObject.SetActive(false);
				mgui_lock10.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Decides whether purchase pop-ups may appear. The dog pop-up is allowed while the saved dog
	/// level is below 12. The level pop-up is allowed while either theme is below 10, which is the
	/// exact opposite of the "both at 10" rule CheckLockState uses to mark levels unlocked. A
	/// missing key reads as 0 and so counts as locked.
	/// </summary>
	public void CheckForUnlocks()
	{
		if (PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) < 12)
		{
			mb_showDogPop = true;	
		}
		else
		{
			mb_showDogPop = false;
		}
		
		if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) < 10  || PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) < 10)
		{
			mb_showLvlPop = true;	
		}
		else
		{
			mb_showLvlPop = false;
		}
	}
	
	/// <summary>
	/// Closes the dog purchase pop-up; Start calls it so the scene opens without it.
	/// </summary>
	public void RemoveDogPop()
	{
		mg_dogUnlockPop.SetActive( false );
	}
	
	/// <summary>
	/// Undoes everything levelsDisplay does when it opens the level pop-up. Because it also
	/// switches the level strip on, a caller outside level selection must hide the strip again
	/// afterwards, as Start does.
	/// </summary>
	public void RemoveLvlPop()
	{
		mg_levelScroll.SetActive( true );
		
		mg_unlockLevel.SetActive(true);
		SwipeScript.mb_cantSwipe = false;
		mg_lvlUnlockPop.SetActive(false);
	}
	
	/// <summary>
	/// Called through Invoke by its name string from DogSelectionCam, 2.5 s after the camera starts
	/// moving.
	/// </summary>
	public void ShowDogBuy ()
    {
        mg_dogUnlockPop.SetActive( true );
    }

    /// <summary>
    /// Hides the dog buy button and all four boards. Whether a tapped dog starts a game still
    /// depends only on the mb_dog flags set by DogUnlockedCheck.
    /// </summary>
    public void RemoveUnlockDog()
    {
        btnDog.HideIt();

    	mg_dog2Board.SetActive(false);
		mg_dog3Board.SetActive(false);
		mg_dog4Board.SetActive(false);
		mg_dog5Board.SetActive(false);

    }

    /// <summary>
    /// Hides the level buy button; the lock icons are handled separately by levelLockDisplay.
    /// </summary>
    public void RemoveUnlockLevel()
    {
        btnLevel.HideIt();
    }

    /// <summary>
    /// Marks dogs as unlocked once the saved dog level reaches 12, and levels once both themes
    /// reach 10. These static flags stop the purchase pop-ups in DogSelectionCam and levelsDisplay.
    /// It runs once from Start and then every frame in level or dog selection.
    /// </summary>
    public void CheckLockState()
    {
    	if (PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >= 12)
		{
			RemoveUnlockDog();
			StaticVariables.sv_unlockedDogs = true;
		}

		if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) >= 10 &&
			PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) >= 10)
		{
			StaticVariables.sv_unlockedLevels = true;
			RemoveUnlockLevel();
		}
    }
}
