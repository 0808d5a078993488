using UnityEngine;
using Xunit;

// The save: the numbered prefs keys and the '%' backup string.
public class SaveTests
{
    static SaveAndLoad NewSaveAndLoad()
    {
        Play.NewPrefs();
        return new GameObject("SaveAndLoad").AddComponent<SaveAndLoad>();
    }

    [Fact]
    public void SaveDataThenLoadDataBringsTheSavedValuesBack()
    {
        SaveAndLoad save = NewSaveAndLoad();
        DataManager.Instance.currentGold = 12340;
        DataManager.Instance.currentStage = 17;
        DataManager.Instance.AD_buffTime = 42.5f;
        DataManager.Instance.getOrbByCookie = true;
        DataManager.Instance.skinLevel[29] = 3;
        DataManager.Instance.masteryUnlock_HP[8] = true;
        save.SaveData();

        DataManager.Instance.currentGold = 1;
        DataManager.Instance.currentStage = 2;
        DataManager.Instance.AD_buffTime = 0;
        DataManager.Instance.getOrbByCookie = false;
        DataManager.Instance.skinLevel[29] = 0;
        DataManager.Instance.masteryUnlock_HP[8] = false;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Reload();
        save.LoadData();

        Assert.Equal("12.34 A", DataManager.Instance.currentGold.ToString());
        Assert.Equal(17, DataManager.Instance.currentStage);
        Assert.Equal(42.5f, DataManager.Instance.AD_buffTime);
        Assert.True(DataManager.Instance.getOrbByCookie);
        Assert.Equal(3, DataManager.Instance.skinLevel[29]);
        Assert.True(DataManager.Instance.masteryUnlock_HP[8]);
    }

    [Fact]
    public void SaveStringRoundTripsEveryOffset()
    {
        SaveAndLoad save = NewSaveAndLoad();
        DataManager.Instance.sumOfBaronKill = 77;
        DataManager.Instance.lanternLevel[9] = 4;
        DataManager.Instance.orbMapLevel = 6;
        DataManager.Instance.getOrbByAhriLite = true;
        string saved = save.GetSaveString();
        Assert.Equal(197, saved.Split('%').Length);

        DataManager.Instance.sumOfBaronKill = 0;
        DataManager.Instance.lanternLevel[9] = 0;
        DataManager.Instance.orbMapLevel = 0;
        DataManager.Instance.getOrbByAhriLite = false;
        SaveAndLoad.errorOccur = false;
        save.LoadFromString(saved);

        Assert.False(SaveAndLoad.errorOccur);
        Assert.Equal(new Lanvabex.Money(77), DataManager.Instance.sumOfBaronKill);
        Assert.Equal(4, DataManager.Instance.lanternLevel[9]);
        Assert.Equal(6, DataManager.Instance.orbMapLevel);
        Assert.True(DataManager.Instance.getOrbByAhriLite);
    }

    [Fact]
    public void EmptyOrShortSaveStringSetsErrorOccur()
    {
        SaveAndLoad save = NewSaveAndLoad();
        SaveAndLoad.errorOccur = false;
        save.LoadFromString("");
        Assert.True(SaveAndLoad.errorOccur);

        SaveAndLoad.errorOccur = false;
        save.LoadFromString("5%1%");
        Assert.True(SaveAndLoad.errorOccur);
        Assert.Equal(new Lanvabex.Money(5), DataManager.Instance.currentGold);
    }

    [Fact]
    public void MissingKeyedSaveLoadsFromTheBackupString()
    {
        SaveAndLoad save = NewSaveAndLoad();
        DataManager.Instance.currentStage = 9;
        string backup = save.GetSaveString();
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("SaveString", backup);
        DataManager.Instance.currentStage = 1;

        save.LoadData();

        Assert.Equal(9, DataManager.Instance.currentStage);
    }
}
