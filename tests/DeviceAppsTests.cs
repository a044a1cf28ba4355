using System;
using Xunit;

public class DeviceAppsTests : Game
{
    static readonly string[] OpenCamera = { "click Continue", "click Camera" };

    [Fact]
    public void TheCameraShowsTheBackFeedFlipsAndOpensTheGallery()
    {
        Save(1, "Maya", "English");
        Assert.Contains("Feed [texture Back Camera, playing] [aspect 0.5625]", Screen(OpenCamera));
        Assert.Contains("Feed [texture Front Camera (front), playing]", Screen(With(OpenCamera, "toggle Flip on")));
        Assert.Contains("Feed [texture Back Camera, playing]", Screen(With(OpenCamera, "toggle Flip on", "toggle Flip off")));
        string gallery = Screen(With(OpenCamera, "click Photos"));
        Assert.Contains("Sunset [sprite Sunset]", gallery);
        Assert.DoesNotContain("Feed", gallery);
        Assert.DoesNotContain("Sunset", Screen(With(OpenCamera, "click Photos", "click Home")));
    }

    [Fact]
    public void WithoutCamerasTheAppSaysSoAndStaysStill()
    {
        Environment.SetEnvironmentVariable("WEBCAMS", " ");
        Save(1, "Maya", "English");
        string output = Play(With(OpenCamera, "wait 0.2"));
        Assert.Contains("No Camera Detected", output);
        Assert.Contains("Feed [aspect 0]", output);
    }

    [Fact]
    public void TheFlashLastsHalfASecondAndIgnoresCapturesMeanwhile()
    {
        Save(1, "Maya", "English");
        Assert.Contains("Transition [sprite Flash]", Screen(With(OpenCamera, "click Capture", "wait 0.4")));
        string[] twice = With(OpenCamera, "click Capture", "wait 0.3", "click Capture", "wait 0.2");
        Assert.DoesNotContain("Transition", Screen(twice));
        Assert.Contains("Transition [sprite Flash]", Screen(With(twice, "wait 0.1", "click Capture", "wait 0.3")));
    }

    [Fact]
    public void AGalleryThumbnailShowsItsImageAndName()
    {
        Save(1, "Maya", "English");
        string shown = Screen("click Continue", "click Gallery", "click Beach");
        Assert.Contains("BigImage [sprite Beach]", shown);
        Assert.Contains("ImageName \"Beach.png\"", shown);
    }

    [Fact]
    public void StickSwordMovesBetweenThreeLanesAndAnEnemyComesEveryFiveSeconds()
    {
        Save(1, "Maya", "English");
        string[] open = { "click Continue", "click StickSword" };
        Assert.Contains("StickmanUp [sprite Idle]", Screen(With(open, "click Up", "click Up")));
        Assert.Contains("Stickman [sprite Idle]", Screen(With(open, "click Up", "click Down")));
        Assert.Contains("StickmanDown [sprite Idle]", Screen(With(open, "click Down", "click Down")));
        Assert.Contains("Stickman [sprite Attack]", Screen(With(open, "click Attack", "wait 0.4")));
        Assert.Contains("Stickman [sprite Idle]", Screen(With(open, "click Shield", "wait 0.5")));
        Assert.Contains("Stickman [sprite Shield]", Screen(With(open, "click Attack", "wait 0.3", "click Shield", "wait 0.3")));
        Assert.Equal(1, Screen(open).Split("(Clone)").Length - 1);
        Assert.Equal(2, Screen(With(open, "wait 5")).Split("(Clone)").Length - 1);
    }
}
