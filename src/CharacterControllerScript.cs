using UnityEngine;

/// <summary>
/// The player's dog: plays each action button's clip and reports what the action did, to the
/// level's goals in a level and to the dog's experience in free roam.
/// </summary>
public class CharacterControllerScript : MonoBehaviour
{
	public static CharacterControllerScript Instance;

	public int mi_CharacterLevel;
	// How near a dog, cat or human must be to be attacked or barked at.
	public float mf_reach = 3f;
	// One model per dog, named as StaticVariables.sv_selectedDog names them.
	public GameObject[] mg_dogModels;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		SetAnimalPropertiesOnStart();
	}

	void Update()
	{
		CharacterMovement.horizontal = Input.GetAxis("Horizontal");
	}

	public void InputButtonAnimation(string s_animation)
	{
		GetComponent<Animation>().Play(s_animation);
		switch (s_animation)
		{
		case "Jump":
			CharacterMovement.jump = true;
			break;
		case "Run":
			AnimationFast fast = GetComponent<AnimationFast>();
			fast.enabled = !fast.enabled;
			break;
		case "Piss":
			ReportAction("Pissed");
			break;
		case "Shit":
			ReportAction("Shat");
			break;
		case "Eat":
			ReportAction("Ate");
			break;
		case "Drink":
			ReportAction("Drank");
			break;
		case "Attack":
			if (!ChaseOff("Dog", "DogDefeated"))
			{
				ChaseOff("Cat", "CatDefeated");
			}
			break;
		case "Bark":
			ChaseOff("Human", "HumanFrightened");
			break;
		}
	}

	/// <summary>
	/// A creature with the tag within reach leaves, and the action is reported.
	/// </summary>
	bool ChaseOff(string s_tag, string s_actionDone)
	{
		GameObject creature = GameObject.FindGameObjectWithTag(s_tag);
		if (creature == null || Vector3.Distance(creature.transform.position, transform.position) > mf_reach)
		{
			return false;
		}
		creature.SetActive(false);
		ReportAction(s_actionDone);
		return true;
	}

	void ReportAction(string s_actionDone)
	{
		// Only one of the two gets it, or the achievements would count it twice.
		if (GameLevelManager.s_gameLevelManager != null)
		{
			GameLevelManager.s_gameLevelManager.InGameManager(s_actionDone);
		}
		else
		{
			GamePlayManager.Instance.IncreaseLevelUpValue(s_actionDone);
		}
	}

	public void SetAnimalPropertiesOnStart()
	{
		foreach (GameObject model in mg_dogModels)
		{
			model.SetActive(model.name == StaticVariables.sv_selectedDog);
		}
	}
}
