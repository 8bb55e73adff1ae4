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
		if (PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >= 12)
		{
			AdsManager.mee.UnlockAchivement(GSConfig.ACH_5);
		}
	}

	public void Level5Check()
	{
		if (PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >= 5)
		{
			AdsManager.mee.UnlockAchivement(GSConfig.ACH_6);
		}
	}

	public void Level10Check()
	{
		if (PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >= 10)
		{
			AdsManager.mee.UnlockAchivement(GSConfig.ACH_7);
		}
	}

	public void Level15Check()
	{
		if (PlayerPrefs.GetInt(GameDataSave.pref_sCurrentDogLevel) >= 15)
		{
			AdsManager.mee.UnlockAchivement(GSConfig.ACH_8);
		}
	}

	// Winning level 10 of a theme opens "level 11", so its unlock count passes 10.
	public void CompletedCity()
	{
		if (PlayerPrefs.GetInt(GameDataSave.pref_sCityUnlocked) > 10)
		{
			AdsManager.mee.UnlockAchivement(GSConfig.ACH_9);
		}
	}

	public void CompletedVillage()
	{
		if (PlayerPrefs.GetInt(GameDataSave.pref_sVillageUnlocked) > 10)
		{
			AdsManager.mee.UnlockAchivement(GSConfig.ACH_10);
		}
	}
}
