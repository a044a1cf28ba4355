/*
 * Checks the phone from a saved game: Home closes the open app, the lock screen shows the day and
 * its date, the home labels follow language and day, and Notes lists the day's objectives.
 */
using Xunit;

public class PhoneTests : Game
{
    [Fact]
    public void HomeClosesTheOpenApp()
    {
        Save(1, "Maya", "English");
        Assert.Contains("Note \"", Screen("click Continue", "click Notes"));
        Assert.DoesNotContain("Note \"", Screen("click Continue", "click Notes", "click Home"));
    }

    [Fact]
    public void TheLockScreenShowsTheDayAndItsDate()
    {
        Save(3, "Maya", "English");
        // Day 1 falls on 13th February 2022, so day 3 is the 15th.
        Assert.Contains("Date \"Day 3 / <size=70%>15th February 2022\"", Screen("click Continue"));
        // Unlock removes the lock screen and its button.
        Assert.DoesNotContain("Unlock", Screen("click Continue", "click Unlock"));
    }

    [Fact]
    public void TheHomeLabelsFollowTheLanguageAndTheDay()
    {
        Save(1, "Maya", "English");
        Assert.Contains("DayName \"Sunday\"", Screen("click Continue"));
        Save(3, "Shelly", "Indonesia");
        string screen = Screen("click Continue");
        // Day 1 is a Sunday, so day 3 falls on Tuesday, shown in Indonesian.
        Assert.Contains("DayName \"Selasa\"", screen);
        Assert.Contains("Battery \"Baterai 74%\"", screen);
    }

    [Fact]
    public void NotesListTheDaysObjectivesForAnyAndTheChosenGirl()
    {
        Save(1, "Maya", "English");
        // Notes lists an objective for any girl and then one for the chosen girl, each followed by
        // " / ".
        Assert.Contains("Note \"Reply to your date's messages / Listen to Z.R on Musicfy / \"", Screen("click Continue", "click Notes"));
        Save(3, "Shelly", "Indonesia");
        Assert.Contains("Note \"Tanyakan kabar kencanmu / Tanyakan Shelly tentang gunung itu / \"", Screen("click Continue", "click Notes"));
    }
}
