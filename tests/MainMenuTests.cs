/*
 * Drives the main menu through Play and Screen, with PlayerPrefs emptied before each test and,
 * where needed, a save seeded first. Each test types click or toggle commands, then checks the
 * last printed screen and the keys the menu wrote to PlayerPrefs. PlayerPrefs keep their values
 * between Play calls within one test, so later runs see what earlier runs saved.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Game
{
    [Fact]
    public void NewGameChoosesAGirlAndContinueResumesIt()
    {
        // With no save and no commands, the opening menu offers New Game and hides Continue.
        string menu = Screen();
        Assert.Contains("New Game [button]", menu);
        Assert.DoesNotContain("Continue", menu);

        // Toggling Language off records English. One Right from the default card reaches Shelly,
        // and Choose writes day 1, the girl and the language before opening the phone.
        string phone = Screen("toggle Language off", "click New Game", "click Right", "click Choose");
        Assert.StartsWith("== Phone ==", phone);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentDay"));
        Assert.Equal("Shelly", PlayerPrefs.GetString("SelectedGirl"));
        Assert.Equal("English", PlayerPrefs.GetString("Language"));

        Assert.StartsWith("== Phone ==", Screen("click Continue"));
        // The opening menu of this run already shows Continue for the save, and no Yes button
        // appears, so the New Game typed after Quit never reaches the warning.
        string quit = Play("click Quit", "click New Game");
        Assert.Contains("Continue [button]", quit);
        Assert.DoesNotContain("Yes [button]", quit);
    }

    [Fact]
    public void LeftAndRightWrapBetweenTheTwoGirls()
    {
        PlayerPrefs.SetString("Language", "English");
        // One Left from the default card gives Shelly, so the default is Maya.
        string left = Screen("click New Game", "click Left");
        Assert.Contains("Name \"Shelly\"", left);
        Assert.Contains("Avatar [sprite Shelly]", left);
        Assert.Contains("Reward \"Shelly's Notebook\"", left);
        Assert.Contains("Name \"Maya\"", Screen("click New Game", "click Left", "click Right"));
        // Two Rights also come back to Maya, so both directions wrap around the two girls.
        Assert.Contains("Name \"Maya\"", Screen("click New Game", "click Right", "click Right"));
    }

    [Fact]
    public void TheLanguageShowsAfterTheNextLeftOrRight()
    {
        PlayerPrefs.SetString("Language", "English");
        // The toggle writes Indonesia at once, but the description switches only when Right
        // redraws the card.
        string screen = Screen("click New Game", "toggle Language on", "click Right");
        Assert.Contains("Description \"Wartawan penasaran", screen);
        Assert.Equal("Indonesia", PlayerPrefs.GetString("Language"));
    }

    [Fact]
    public void NewGameWarnsOnlyWithASaveAndInTheSavedLanguage()
    {
        // Without a save, New Game goes straight to the chooser.
        Assert.Contains("Choose [button]", Screen("click New Game"));

        Save(2, "Maya", "English");
        string english = Screen("click New Game");
        Assert.Contains("Message \"Are you sure", english);
        Assert.DoesNotContain("Choose", english);
        Assert.Contains("Choose [button]", Screen("click New Game", "click Yes"));
        Assert.DoesNotContain("Message", Screen("click New Game", "click No"));

        // The warning text follows the saved Language key.
        PlayerPrefs.SetString("Language", "Indonesia");
        Assert.Contains("Message \"Apakah anda yakin", Screen("click New Game"));
    }
}
