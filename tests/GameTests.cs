/*
 * Each test drives the game as a player would: Program.Load builds the scene and Program.Play
 * clicks a button by name, and both return the screen as text. That text starts with the bracketed
 * screen name and ends with the list of open buttons. Scene objects and the card references on
 * Program are static, so every test rebuilds the scene before it asserts. The Deal helper
 * overrides the random ranks so that each outcome can be reached on purpose.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the scene through the start's own click path and the stand-in engine's frames. Ranks are
/// set through the cards' public fields after Deal, since Deal draws the middle one.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Each test starts the game as a fresh run would, with the restart flag that outlives a scene
    /// reload cleared.
    /// </summary>
    public GameTests()
    {
        // The field is private, so it is reached by name through reflection. If it is renamed,
        // GetField returns null and SetValue throws, which fails every test in the class at once.
        typeof(gamemanager).GetField("restarted", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    private static void Deal(float left, float middle, float right)
    {
        Program.Load();
        Program.Play("Play");
        Program.Play("Deal");
        // These assignments come after the Deal click and replace the drawn ranks. For example,
        // Deal(3, 9, 7) followed by High compares a middle card of 9 with outer cards of 3 and 7.
        Program.leftCard.LeftcardRank = left;
        Program.middleCard.cardRank = middle;
        Program.rightCard.RightCardRank = right;
    }

    [Fact]
    public void Help_opens_over_the_game_and_back_returns_to_the_intro_with_the_warning_hidden()
    {
        Program.Load();
        Program.Play("Play");
        Assert.NotNull(GameObject.Find("Warning"));
        Assert.StartsWith("[Help]", Program.Play("Help"));
        string screen = Program.Play("Back");
        Assert.StartsWith("[Intro]", screen);
        Assert.EndsWith("Buttons: Help, Play", screen);
        // GameObject.Find skips inactive objects, so a null result means the warning was
        // deactivated or removed.
        Assert.Null(GameObject.Find("Warning"));
    }

    [Fact]
    public void Play_leaves_the_intro_for_the_table_with_only_deal_open()
    {
        Assert.EndsWith("Buttons: Help, Play", Program.Load());
        string screen = Program.Play("Play");
        Assert.StartsWith("[Table]", screen);
        Assert.EndsWith("Buttons: Help, Deal", screen);
    }

    [Fact]
    public void Deal_turns_up_the_outer_cards_once_and_opens_the_bets()
    {
        Program.Load();
        Program.Play("Play");
        // Before the deal, a bet button refuses the click instead of ending the round.
        Assert.StartsWith("High can't be clicked now.", Program.Play("High"));
        string dealt = Program.Play("Deal");
        Assert.Contains("Left Card: " + Program.leftCard.LeftcardRank + ", Middle Card: back, Right Card: " + Program.rightCard.RightCardRank, dealt);
        Assert.EndsWith("Buttons: Help, Deal, High, Mids, Low", dealt);
        // A second Deal returns the same screen, so the outer cards are not drawn again.
        Assert.Equal(dealt, Program.Play("Deal"));
    }

    [Theory]
    [InlineData("High", 3, 9, 7, "You Won! Middle card is higher than both Left and Right.")]
    [InlineData("Mids", 7, 5, 3, "You Won! Middle card is between Left and Right.")]
    [InlineData("Low", 3, 2, 7, "You Won! Middle card is lower than both Left and Right.")]
    [InlineData("Mids", 5, 5, 5, "You Won !!! You are so Lucky !!!.")]
    [InlineData("High", 3, 7, 7, "It's a tie with one of the cards.")]
    [InlineData("Low", 3, 5, 7, "You Lost :(")]
    public void A_bet_ends_the_round_with_the_outcome_of_the_ranks(string bet, float left, float middle, float right, string result)
    {
        // In the row (3, 7, 7), a High bet gives a tie because the middle card equals the right
        // card. In the row (5, 5, 5), all three ranks match, so Mids gives the lucky win.
        Deal(left, middle, right);
        string screen = Program.Play(bet);
        Assert.StartsWith("[Game Over]", screen);
        Assert.Contains("Result: " + result + "\nButtons: Restart", screen);
        Assert.DoesNotContain("Middle Card: back", screen);
    }

    [Theory]
    [InlineData(14, 1, "High", "You can only choose Mids when 1 and Ace are showing.", "Help, Deal, Mids", "Mids", "You Won! Middle card is between Left and Right.")]
    [InlineData(7, 7, "High", "With two identical outer cards, Mids or a tie should be selected.", "Help, Deal, Mids, Tie", "Tie", "It is a tie !!! ")]
    [InlineData(6, 7, "Mids", "You can't choose Mids with consecutive outer cards.", "Help, Deal, High, Low", "Low", "You Won! Middle card is lower than both Left and Right.")]
    public void A_blocked_bet_warns_and_leaves_only_the_bets_its_rule_allows(float left, float right, string blocked, string warning, string open, string allowed, string result)
    {
        // The middle rank is fixed at 2. With outer cards 14 and 1, only Mids is open and wins.
        // With 6 and 7, Low is the bet that wins.
        Deal(left, 2, right);
        string screen = Program.Play(blocked);
        Assert.Contains("Warning: " + warning, screen);
        Assert.EndsWith("Buttons: " + open, screen);
        Assert.Contains("Result: " + result, Program.Play(allowed));
    }

    [Fact]
    public void A_wild_middle_card_lifts_the_blocks_and_wins()
    {
        // A middle rank of 15 lies outside the 1 to 14 range that the outer cards are drawn from.
        Deal(1, 15, 14);
        string screen = Program.Play("High");
        Assert.Contains("Result: Wild Card! You won instantly.", screen);
        Assert.DoesNotContain("Warning", screen);
    }

    [Fact]
    public void Restart_builds_a_new_scene_with_fresh_draws_and_the_table_on_top()
    {
        Deal(3, 9, 7);
        Program.Play("High");
        LeftCard before = Program.leftCard;
        string screen = Program.Play("Restart");
        Assert.StartsWith("[Table] Left Card: back, Middle Card: back, Right Card: back", screen);
        Assert.EndsWith("Buttons: Help, Deal", screen);
        // LoadScene clears the scene list and rebuilds it, so Program.leftCard must now point to a
        // new object.
        Assert.NotSame(before, Program.leftCard);
        Assert.InRange(Program.leftCard.LeftcardRank, 1, 14);
        Assert.InRange(Program.rightCard.RightCardRank, 1, 14);
        Assert.Equal(0, Program.middleCard.cardRank);
    }
}
