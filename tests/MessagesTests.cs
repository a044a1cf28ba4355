/*
 * Opens the Messages and Contacts apps from a saved game and plays chats the way a user would.
 * ChatWithShelly builds the commands that continue, open Shelly's chat and pick answers, waiting
 * two seconds after the chat opens and after each answer so the typed reply arrives before the
 * next choice. The tests check the contact list, text and image replies, how a chat is saved and
 * replayed in a later run, the dated history of other contacts, and what the end of a chat unlocks
 * on days 1, 4 and 5.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MessagesTests : Game
{
    /// <summary>Continue, then Shelly's chat from its start through the given answers.</summary>
    static string[] ChatWithShelly(params string[] answers) =>
        new[] { "click Continue", "click Messages", "click Shelly", "wait 2" }.Concat(answers.SelectMany(answer => new[] { "click " + answer, "wait 2" })).ToArray();

    [Fact]
    public void TheListShowsOtherContactsAndOnlyTheChosenGirl()
    {
        // With an Indonesian save the mother shows as Ibu, her status stays in English and her
        // header uses the Mom sprite. Maya is not listed because Shelly is the chosen girl.
        Save(1, "Shelly", "Indonesia");
        string list = Screen("click Continue", "click Messages", "click Ibu");
        Assert.Contains("Name \"Ibu\"", list);
        Assert.Contains("Status \"On a story\"", list);
        Assert.DoesNotContain("Maya", list);
        Assert.Contains("Header [sprite Mom]", list);
    }

    [Fact]
    public void TheChosenGirlTypesThenRepliesWithTextOrImageAndOffersAnswers()
    {
        Save(1, "Shelly", "English");
        // Before any wait the chat shows only the typing indicator.
        Assert.Contains("IsTyping \"Typing...\"", Screen("click Continue", "click Messages", "click Shelly"));
        string reply = Screen(ChatWithShelly());
        Assert.Contains("Sender \"Hey, it's Shelly from the paper. Did you read my story?\"", reply);
        Assert.Contains("Answer \"Not yet, sorry.\"", reply);
        // The answer "Not yet, sorry." brings an image reply, and the other answer is no longer
        // offered.
        string image = Screen(ChatWithShelly("Not yet, sorry."));
        Assert.Contains("You \"Not yet, sorry.\"", image);
        Assert.Contains("Sender [sprite Shelly1]", image);
        Assert.DoesNotContain("Answer \"Yes, it was great!\"", image);
    }

    [Fact]
    public void TheChatIsSavedOnBackAndReplayedAfterContinue()
    {
        Save(1, "Shelly", "English");
        // Back stores the chat, so the next run replays both sides and offers the following
        // answer.
        Play(With(ChatWithShelly("Yes, it was great!"), "click Back"));
        string replay = Screen("click Continue", "click Messages", "click Shelly");
        Assert.Contains("Sender \"Thank you! Look me up on Qwiqqer too.\"", replay);
        Assert.Contains("You \"Yes, it was great!\"", replay);
        Assert.Contains("Answer \"I will.\"", replay);
        // Leaving by Home, reopening and leaving by Back stores the chat again. Assert.Single then
        // checks that the opening line appears once, so revisits do not repeat it.
        Play("click Continue", "click Messages", "click Shelly", "click Home", "click Messages", "click Shelly", "click Back");
        Assert.Single(Regex.Matches(Screen("click Continue", "click Messages", "click Shelly"), "Hey, it's Shelly"));

        // Clearing PlayerPrefs resets the save inside the test, so the image branch starts fresh
        // and its sprite reply must survive a replay too.
        UnityEngine.PlayerPrefs.DeleteAll();
        Save(1, "Shelly", "English");
        Play(With(ChatWithShelly("Not yet, sorry."), "click Back"));
        Assert.Contains("Sender [sprite Shelly1]", Screen("click Continue", "click Messages", "click Shelly"));
    }

    [Fact]
    public void OtherContactsShowEveryDaySoFarWithDatesAndNoAnswers()
    {
        // On day 3 Mom's history covers days 1 to 3. Day 1 is dated 13/02/2022, and 16/02/2022
        // would be day 4. Lines are printed in order with the //start// marker removed, and no
        // answers are offered.
        Save(3, "Maya", "English");
        string history = Screen("click Continue", "click Messages", "click Mom");
        Assert.Contains("Date \"13/02/2022\"", history);
        Assert.Contains("Sender \"It will rain, take a jacket.\"\n              You \"I will.\"\n              Sender \"Good. Stay dry!\"", history);
        Assert.DoesNotContain("//start//", history);
        Assert.DoesNotContain("16/02/2022", history);
        Assert.DoesNotContain("Answer", history);
    }

    [Fact]
    public void ContactsShowDetailsAndSendMessageOpensMessagesWhichHomeCloses()
    {
        Save(1, "Maya", "English");
        string details = Screen("click Continue", "click Contacts", "click Maya");
        Assert.Contains("BigName \"Maya\"", details);
        Assert.Contains("Name \"Mom\"", details);
        Assert.DoesNotContain("Shelly", details);
        // Send Message replaces the details with the chat, where the user's message appears as a
        // UserMessage(Clone) entry; Home then closes it.
        string messages = Screen("click Continue", "click Contacts", "click Maya", "click Send Message");
        Assert.Contains("UserMessage(Clone)", messages);
        Assert.DoesNotContain("BigName", messages);
        Assert.DoesNotContain("UserMessage(Clone)", Screen("click Continue", "click Contacts", "click Maya", "click Send Message", "click Home"));
    }

    [Fact]
    public void TheEndOfTheChatCompletesTheDayAndNextDayStartsTheNext()
    {
        Save(1, "Shelly", "English");
        string[] chat = ChatWithShelly("Yes, it was great!", "I will.");
        // The last answer completes the day, so Notes shows the completion text and a Next Day
        // button and no objectives remain.
        string done = Screen(With(chat, "click Notes"));
        Assert.Contains("ObjectiveText \"Objective Complete +\"", done);
        Assert.Contains("Next Day [button]", done);
        Assert.DoesNotContain("Note \"", done);
        // Next Day and a two-second wait bring the lock screen of day 2, dated 14th February 2022.
        Assert.Contains("Date \"Day 2 / <size=70%>14th February 2022\"", Screen(With(chat, "click Notes", "click Next Day", "wait 2")));
        UnityEngine.PlayerPrefs.DeleteAll();
        Save(1, "Shelly", "English");
        // Leaving by Back keeps the finished chat in the save, so Notes in a later run still
        // offers Next Day.
        Play(With(chat, "click Back"));
        Assert.Contains("Next Day [button]", Screen("click Continue", "click Messages", "click Shelly", "click Notes"));
    }

    [Fact]
    public void OnDayFourAnObjectiveUpdateOpensTheQwiqqerTopic()
    {
        // On day 4 these two answers send an objective update, and Qwiqqer then opens on the
        // mountain topic instead of the empty search message.
        Save(4, "Shelly", "English");
        string topic = Screen(With(ChatWithShelly("Send me photos.", "Come back soon."), "click Qwiqqer"));
        Assert.Contains("Header \"Low Poly Mountain", topic);
        Assert.Contains("TopicImage [sprite LowPolyMountain]", topic);
        Assert.DoesNotContain("NothingToSearch", topic);
    }

    [Fact]
    public void AfterDayFiveTheCreditsKeepOnlyTheLanguageAndReturnToTheMenu()
    {
        Save(5, "Shelly", "Indonesia");
        string[] finish = With(ChatWithShelly("Ayo ketemu!", "Sampai jumpa di sana."), "click Notes", "click Next Day", "wait 2");
        // Finishing day 5 leads to the credits, and the 115-second wait lets them run back to the
        // menu.
        string output = Play(With(finish, "wait 115"));
        Assert.Contains("== Credits ==\n  CreditsText", output);
        string menu = output.Substring(output.LastIndexOf("== "));
        Assert.StartsWith("== MainMenu ==", menu);
        // Only the Language key survives: the toggle stays on for Indonesia while Continue is
        // gone.
        Assert.Contains("Language [toggle on]", menu);
        Assert.DoesNotContain("Continue", menu);
    }
}
