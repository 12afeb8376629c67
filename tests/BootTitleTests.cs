/*
 * Boots to the title scene and checks how the save data is written and read through PlayerPrefs,
 * what each title button does, that the sound-off flag keeps sounds silent, the screenshot share,
 * and the easing helper.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BootTitleTests : Harness
{
    [Fact]
    public void FirstStartWritesAFreshSave_ALaterStartReadsItBack()
    {
        // Starting from empty prefs makes the first boot write a fresh save.
        PlayerPrefs.DeleteAll();
        Boot();
        Assert.Contains("SceneManager.LoadScene: title", Printed());
        Assert.True(Load.LoadBool("HighSchool2018_SaveData"));
        Assert.Equal(new bool[64], Load.LoadBoolArray("FemaleHair"));

        SaveData.bUnlockMaleUniform[3] = true;
        SaveData.fMissionClearTime[5] = 12.345f;
        SaveData.OnSave();
        // Set after OnSave, so it is never stored, and reading false after the reboot shows that
        // Boot reloads the static fields from prefs.
        SaveData.bUnlockFemaleHair[1] = true;
        Restart();
        Boot();
        Assert.True(SaveData.bUnlockMaleUniform[3]);
        Assert.Equal(12.345f, SaveData.fMissionClearTime[5]);
        Assert.False(SaveData.bUnlockFemaleHair[1]);
    }

    [Fact]
    public void ASaveWithoutFemaleHairIsRewrittenFresh()
    {
        PlayerPrefs.DeleteAll();
        // The save is marked present but has no FemaleHair key, so boot rewrites every array
        // fresh, which clears MaleHair[0] as well.
        Save.SaveBool("HighSchool2018_SaveData", true);
        bool[] unlocked = new bool[64];
        unlocked[0] = true;
        Save.SaveBoolArray("MaleHair", unlocked);
        Boot();
        Assert.Equal(new bool[64], Load.LoadBoolArray("FemaleHair"));
        Assert.False(Load.LoadBoolArray("MaleHair")[0]);
        Assert.False(SaveData.bUnlockMaleHair[0]);
    }

    [Fact]
    public void StartButtonPlaysTheSoundAndLoadsTheGame()
    {
        // Non-default values are set first so the test can see the start button reset each one.
        MaleSelect.bCreateMode = true;
        Time.timeScale = 0.5f;
        SaveData.GameMode = 2;
        Boot();
        Run("press win_A", "wait 0.1");
        Assert.False(MaleSelect.bCreateMode);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, SaveData.GameMode);
        // The sound is played before the scene load.
        Assert.Contains("AudioSource.PlayOneShot: se1\nSceneManager.LoadScene: load", Printed().Replace("\r", ""));
    }

    [Fact]
    public void EditQuitAndStoreButtons()
    {
        Boot();
        Run("send Title OnMaleEdit");
        Assert.Equal("title", MaleSelect.PrevSceneName);
        Assert.Contains("SceneManager.LoadScene: createboy", Printed());

        // Boots again, because the edit button has already left the title scene.
        Boot();
        Run("send Title OnClickintroduction", "send Title OnClickApp", "press Escape", "wait 0.1");
        string printed = Printed();
        Assert.Contains("Application.OpenURL: market://details?id=com.example.game", printed);
        Assert.Contains("Application.OpenURL: https://itunes.apple.com/", printed);
        Assert.Contains("Application.Quit", printed);
        // Restart clears this flag for the next test.
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void SoundEffectsOffKeepPlaySeSilent()
    {
        Boot();
        // The flag is static, so the finally block restores it even if Run throws, and later tests
        // still hear sounds.
        SaveData.bSeOffFlag = true;
        try
        {
            Run("send Title OnClickMission");
        }
        finally
        {
            SaveData.bSeOffFlag = false;
        }
        string printed = Printed();
        Assert.DoesNotContain("PlayOneShot", printed);
        Assert.Contains("SceneManager.LoadScene: mission", printed);
    }

    [Fact]
    public void CameraButtonSavesAScreenshotAndSharesIt()
    {
        string path = Path.Combine(Application.persistentDataPath, "screenshot.png");
        // Deleting the file first means the File.Exists check proves that this run wrote it.
        File.Delete(path);
        Boot();
        Run("send Title OnClickCamera");
        Assert.True(File.Exists(path));
        string printed = Printed();
        Assert.Contains("setType image/png", printed);
        Assert.Contains("AndroidJavaObject.Call: startActivity android.content.Intent", printed);
    }

    [Fact]
    public void EaseSinInOutRunsFromStartToStartPlusChange()
    {
        // With start 2 and change 4, t = 0 gives 2, t = 0.5 gives 4 and t = 1 gives 6, each
        // checked to 4 decimal places.
        Assert.Equal(2f, DalriRo.ProgressBar.Utils.EaseSinInOut(0f, 2f, 4f), 4);
        Assert.Equal(4f, DalriRo.ProgressBar.Utils.EaseSinInOut(0.5f, 2f, 4f), 4);
        Assert.Equal(6f, DalriRo.ProgressBar.Utils.EaseSinInOut(1f, 2f, 4f), 4);
    }
}
