/*
 * Drives Taxonomy through the host's frames and focus changes and reads what bfgGameReporting
 * received. The tests cover session start and end, rewards sent as economy events, and debug
 * logging.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TaxonomyTests : Game
{
    private static List<string> Sent()
    {
        // Fields are joined by single spaces, so an empty field shows as a double space, as in
        // "session  start  0".
        return bfgGameReporting.Received.Select(e => e.category + " " + e.type + " " + e.action + " " + e.name + " " + e.value).ToList();
    }

    [Fact]
    public void TheSessionFollowsTheFocusAndRewardsGoOutAsEconomyEvents()
    {
        Host.Load<TaxonomyController>("TaxonomyController", null);
        // The controller sends nothing for two frames; the session start comes on the third.
        Host.Frames(2);
        Assert.Empty(Sent());
        Host.Frame();
        Assert.Equal(new[] { "session  start  0" }, Sent());

        // Losing focus ends the session at once.
        Host.Focus(false);
        Assert.Equal("session  end  0", Sent().Last());
        Taxonomy.SendTaxonomyReward(new List<RewardItem> { new RewardItem { id = GeneralItemId.coin, quantity = 30 } });
        Host.Frames(3);
        // A reward sent while unfocused is never reported, even after three frames.
        Assert.Equal(2, Sent().Count);

        Host.Focus(true);
        Taxonomy.SendTaxonomyReward(new List<RewardItem> { new RewardItem { id = GeneralItemId.coin, quantity = 30 }, new RewardItem { id = GeneralItemId.Eraser, quantity = 2 } });
        Host.Frames(2);
        // After regaining focus a new session starts; coins then go out as premium and Eraser as
        // powerup.
        Assert.Equal(new[] { "session  start  0", "economy premium collect coin 30", "economy powerup collect Eraser 2" }, Sent().Skip(2));
    }

    [Fact]
    public void ASecondStartIsIgnoredAndADeferredSendWaitsTwoFrames()
    {
        Taxonomy.StartSession();
        // The second start is ignored, and the single start appears only after two frames.
        Taxonomy.StartSession();
        Host.Frame();
        Assert.Empty(Sent());
        Host.Frame();
        Assert.Equal(new[] { "session  start  0" }, Sent());

        Taxonomy.SendEvent(TaxonomyEventData.LevelStart(), true);
        // Sent with true, the level-start event is reported at once, without a frame passing.
        Assert.Equal("plevel level start level_1 0", Sent().Last());
    }

    [Fact]
    public void DebugOutputAppearsOnlyWithDebugOn()
    {
        Taxonomy.StartSession();
        Taxonomy.SendEvent(TaxonomyEventData.FacebookConnected(), true);
        // Debug is off by default, so neither log line appears.
        Assert.DoesNotContain(Debug.Logs, l => l.Contains("SENDING BFG Analytics") || l.Contains("Starting session"));

        Taxonomy.StopSession();
        // Stopping first lets the session start again, now with debug logging on.
        Taxonomy.StartSession(true);
        Taxonomy.SendEvent(TaxonomyEventData.FacebookConnected(), true);
        Assert.Contains("Starting session", Debug.Logs);
        Assert.Contains(Debug.Logs, l => l.StartsWith("SENDING BFG Analytics") && l.Contains("Action: login") && l.Contains("Category: social"));
    }
}
