/*
 * Tests SaveAndLoad alone, without booting scenes, on a fresh prefs file and a bare component.
 */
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
    public void EmptyOrShortSaveStringSetsErrorOccur()
    {
        SaveAndLoad save = NewSaveAndLoad();
        // errorOccur is static, so it is cleared before each load. The short string still loads
        // its first field as gold 5 while flagging the error.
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
        // The fresh prefs hold no numbered keys, so LoadData falls back to the string under
        // SaveString and brings back stage 9.
        DataManager.Instance.currentStage = 9;
        string backup = save.GetSaveString();
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("SaveString", backup);
        DataManager.Instance.currentStage = 1;

        save.LoadData();

        Assert.Equal(9, DataManager.Instance.currentStage);
    }
}
