/*
 * Checks the Qwiqqer feed from a saved game: posts from day 1 through the current day, newest
 * first, with their media sprites. The search area shows Shelly's own post only on her first day
 * and otherwise shows the empty message in the saved language.
 */
using Xunit;

public class QwiqqerTests : Game
{
    [Fact]
    public void TheFeedShowsEveryDaySoFarNewestFirst()
    {
        Save(2, "Maya", "English");
        string feed = Screen("click Continue", "click Qwiqqer");
        // With a day 2 save the 14/02 post comes before the 13/02 one, and day 3 (15/02) is
        // absent.
        Assert.True(feed.IndexOf("@foodie - 14/02/2022") < feed.IndexOf("@citynews - 13/02/2022"));
        Assert.Contains("Media [sprite FriedRice]", feed);
        Assert.DoesNotContain("15/02/2022", feed);
        Assert.Contains("NothingToSearch \"Nothing to search... :/\"", feed);
        Assert.DoesNotContain("Qwiqq_Text", feed);
    }

    [Fact]
    public void OnlyShellyFindsHerselfOnDayOne()
    {
        Save(1, "Shelly", "Indonesia");
        string found = Screen("click Continue", "click Qwiqqer");
        Assert.Contains("Name \"Shelly @shelly.news\"", found);
        // On day 1 Shelly finds her own post, and its text follows the Indonesian save.
        Assert.Contains("Text \"Berita pertamaku untuk koran terbit hari ini!\"", found);
        Assert.DoesNotContain("NothingToSearch", found);

        // From day 2 her post is gone and the translated empty message returns.
        Save(2, "Shelly", "Indonesia");
        string later = Screen("click Continue", "click Qwiqqer");
        Assert.DoesNotContain("Shelly @shelly.news", later);
        Assert.Contains("NothingToSearch \"Tidak ada pencarian... :/\"", later);
    }
}
