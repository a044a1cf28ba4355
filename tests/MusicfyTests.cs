/*
 * Plays Musicfy playlists after Continue from a saved game. Opening a playlist shows its first
 * track; Next and Previous step through it and wrap at both ends; Pause switches between the play
 * and pause icons; Seek reports its value against the track length; and a track that ends moves on
 * to the next. CouchCast shows more episodes as the days pass and has separate Indonesian titles.
 * On Maya's days, listening completes an objective, which the Notes screen then reflects.
 */
using Xunit;

public class MusicfyTests : Game
{
    [Fact]
    public void APlaylistPlaysPausesSeeksAndWrapsBothWays()
    {
        Save(1, "Shelly", "English");
        string[] start = { "click Continue", "click Musicfy", "click addicted" };
        // The title joins the track and artist with a size tag for the artist.
        Assert.Contains("Title \"Sugar Rush / <size=60%>The Loops\"", Screen(start));
        Assert.Contains("Title \"Lost Signal", Screen(With(start, "click Next")));
        // Two Nexts return to Sugar Rush, so this playlist cycles through two tracks.
        Assert.Contains("Title \"Sugar Rush", Screen(With(start, "click Next", "click Next")));
        string back = Screen(With(start, "click Previous"));
        Assert.Contains("Title \"Lost Signal", back);
        // Changing track keeps playback going, so the pause icon shows.
        Assert.Contains("PauseIcon [sprite Pause]", back);

        string paused = Screen(With(start, "click Pause"));
        Assert.Contains("PlayIcon [sprite Play]", paused);
        // A second Pause restores the pause icon, so the button toggles.
        Assert.Contains("PauseIcon [sprite Pause]", Screen(With(start, "click Pause", "click Pause")));
        // The slider range 0..4 means this track lasts four seconds, and seeking to 2.5 is shown
        // as given.
        Assert.Contains("Seek [slider 2.5 of 0..4]", Screen(With(start, "slide Seek 2.5")));
    }

    [Fact]
    public void ATrackThatEndsAdvancesToTheNext()
    {
        Save(1, "Shelly", "English");
        Assert.Contains("Title \"Night Drive", Screen("click Continue", "click Musicfy", "click Z.R", "wait 2.9"));
        // The first Z.R track ends between 2.9 and 3.1 seconds, and Paper Moon follows.
        Assert.Contains("Title \"Paper Moon", Screen("click Continue", "click Musicfy", "click Z.R", "wait 3.1"));
    }

    [Fact]
    public void CouchCastUnlocksAnEpisodeADayWithTheIndonesianOffset()
    {
        Save(3, "Shelly", "English");
        // On day 3 the English list opens at Episode 1, two Nexts reach Episode 3, a third wraps
        // back to Episode 1, and Previous from the start goes to Episode 3.
        Assert.Contains("Title \"Couch-Cast Episode 3\"", Screen("click Continue", "click Musicfy", "click CouchCast", "click Next", "click Next"));
        Assert.Contains("Title \"Couch-Cast Episode 1\"", Screen("click Continue", "click Musicfy", "click CouchCast", "click Next", "click Next", "click Next"));
        Assert.Contains("Title \"Couch-Cast Episode 3\"", Screen("click Continue", "click Musicfy", "click CouchCast", "click Previous"));

        Save(3, "Shelly", "Indonesia");
        // The Indonesian save gets its own three titles and wraps the same way.
        Assert.Contains("Title \"Couch-Cast Episode 1 (Indonesia)\"", Screen("click Continue", "click Musicfy", "click CouchCast"));
        Assert.Contains("Title \"Couch-Cast Episode 3 (Indonesia)\"", Screen("click Continue", "click Musicfy", "click CouchCast", "click Previous"));
        Assert.Contains("Title \"Couch-Cast Episode 1 (Indonesia)\"", Screen("click Continue", "click Musicfy", "click CouchCast", "click Previous", "click Next"));
    }

    [Fact]
    public void MayasListeningObjectivesLeaveTheNotes()
    {
        Save(1, "Maya", "English");
        // On day 1, opening Z.R completes Maya's listening objective, leaving only the reply
        // objective.
        string zr = Screen("click Continue", "click Musicfy", "click Z.R", "click Notes");
        Assert.Contains("Note \"Reply to your date's messages / \"", zr);
        Assert.Contains("ObjectiveText \"Objective Complete +\"", zr);

        Save(2, "Maya", "English");
        // On day 2 either Previous or Next in CouchCast completes the objective, leaving the chat
        // objective.
        Assert.Contains("Note \"Chat with your date / \"", Screen("click Continue", "click Musicfy", "click CouchCast", "click Previous", "click Notes"));
        Assert.Contains("Note \"Chat with your date / \"", Screen("click Continue", "click Musicfy", "click CouchCast", "click Next", "click Notes"));
        Save(2, "Maya", "Indonesia");
        string indonesian = Screen("click Continue", "click Musicfy", "click CouchCast", "click Previous", "click Notes");
        // In Indonesian both the remaining note and the completion text are translated.
        Assert.Contains("Note \"Mengobrol dengan kencanmu / \"", indonesian);
        Assert.Contains("ObjectiveText \"Objektif Selesai +\"", indonesian);
        Assert.Contains("Note \"Mengobrol dengan kencanmu / \"", Screen("click Continue", "click Musicfy", "click CouchCast", "click Next", "click Notes"));
    }
}
