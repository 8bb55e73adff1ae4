using UnityEngine;

/// <summary>
/// Counts the dog's deeds across sessions and unlocks the Play Games achievements.
/// </summary>
public class AchievementHandler : MonoBehaviour
{
	public static AchievementHandler achievementControl;

	// Counts that unlock ACH_1 to ACH_4: pissing, pooping, dogs attacked, humans frightened.
	public int[] mi_countTargets = { 10, 10, 10, 10 };

	void Awake()
	{
		achievementControl = this;
	}

	public void PissCount()
	{
		AddCount(0, GSConfig.ACH_1);
	}

	public void PoopCount()
	{
		AddCount(1, GSConfig.ACH_2);
	}

	public void DogAttackCount()
	{
		AddCount(2, GSConfig.ACH_3);
	}

	public void HumanAttackCount()
	{
		AddCount(3, GSConfig.ACH_4);
	}

	void AddCount(int i_index, string s_achievement)
	{
		GSConfig.objCollectList[i_index]++;
		PlayerPrefsX.SetIntArray("objCollectedCount", GSConfig.objCollectList);
		if (GSConfig.objCollectList[i_index] == mi_countTargets[i_index])
		{
			AdsManager.mee.UnlockAchivement(s_achievement);
		}
	}

	// Dog level 12 opens every dog, as LevelSelection.CheckLockState has it.
	public void UnlockedDogs()
	{
		UnlockFrom(GameDataSave.pref_sCurrentDogLevel, 12, GSConfig.ACH_5);
	}

	public void Level5Check()
	{
		UnlockFrom(GameDataSave.pref_sCurrentDogLevel, 5, GSConfig.ACH_6);
	}

	public void Level10Check()
	{
		UnlockFrom(GameDataSave.pref_sCurrentDogLevel, 10, GSConfig.ACH_7);
	}

	public void Level15Check()
	{
		UnlockFrom(GameDataSave.pref_sCurrentDogLevel, 15, GSConfig.ACH_8);
	}

	// Winning level 10 of a theme opens "level 11".
	public void CompletedCity()
	{
		UnlockFrom(GameDataSave.pref_sCityUnlocked, 11, GSConfig.ACH_9);
	}

	public void CompletedVillage()
	{
		UnlockFrom(GameDataSave.pref_sVillageUnlocked, 11, GSConfig.ACH_10);
	}

	void UnlockFrom(string s_pref, int i_value, string s_achievement)
	{
		if (PlayerPrefs.GetInt(s_pref) >= i_value)
		{
			AdsManager.mee.UnlockAchivement(s_achievement);
		}
	}
}
