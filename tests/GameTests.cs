/*
 * Checks the game's opening, menu and ending through Game, which plays it in a tmux terminal and
 * reads the screen. ToMenu gets past the three typed paragraphs, and then Menu checks the marker
 * line by line under the last paragraph. Each step pairs a key press with WaitFor for what should
 * follow, and with Holds for what should not yet appear. Each test, and each choice in the last
 * test, starts its own game and disposes of it at the end.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Xunit;

namespace CottageStory.Tests
{
    public class GameTests
    {
        const string First = "You awaken, the morning light shining through the window behind you as you lay on the bed.";
        const string Second = "The bed, short and simple, is on the left side of the loft that is the second floor of your cottage.";
        const string Third = "It's a basic wooden floor, covering the rear third of the house.";
        const string BedText = "stay in bed, letting the morning pass you by.";
        const string AriseText = "get up from the bed, the wooden floor cool under your feet.";

        // What should come next has not come a while after the screen is as it is.
        static void Holds(Game game, string next)
        {
            // Absence is only checked for half a second, so text that arrives later than that
            // would still pass.
            Thread.Sleep(500);
            Assert.DoesNotContain(next, game.Screen());
        }

        // Skips each paragraph's typing with Enter and goes on with a key, up to the menu.
        static void ToMenu(Game game)
        {
            foreach (string paragraph in new[] { First, Second, Third })
            {
                // Enter is sent only once the paragraph's first letters are on screen, so it lands
                // while the paragraph is still typing.
                game.WaitFor(paragraph.Substring(0, 3));
                game.Press("Enter");
                // The whole paragraph must be shown before x is pressed, since other keys pressed
                // during the typing are dropped.
                game.WaitFor(paragraph);
                game.Press("x");
            }
        }

        // The three lines under the last paragraph, which stays intact.
        static void Menu(Game game, string first, string second, string third)
        {
            // The trailing empty string ends the third line with a newline, so that line must
            // match in full; for example, " blank" cannot match a longer line.
            game.WaitFor(string.Join("\n", Third, first, second, third, ""));
        }

        [Fact]
        public void OpeningTypesEachParagraphAndWaitsForAKey()
        {
            using var game = new Game();
            game.WaitFor(First);
            Holds(game, "The bed");
            game.Press("x");
            game.WaitFor(Second);
            Holds(game, "It's a");
            game.Press("x");
            game.WaitFor(Third);
        }

        [Fact]
        public void EnterSkipsTheTypingAndOtherKeysAreDropped()
        {
            using var game = new Game();
            game.WaitFor("You");
            var clock = Stopwatch.StartNew();
            game.Press("Enter");
            game.WaitFor(First);
            Assert.True(clock.Elapsed < TimeSpan.FromSeconds(2), $"the paragraph took {clock.Elapsed}");
            game.Press("x");
            game.WaitFor("The bed");
            game.Press("y");
            game.WaitFor(Second);
            Holds(game, "It's a");
            game.Press("x");
            game.WaitFor(Third);
        }

        [Fact]
        public void MenuMovesTheMarkerAndStopsAtTheEnds()
        {
            using var game = new Game();
            ToMenu(game);
            Menu(game, ">stay in bed", " get up", " blank");
            // Up on the first item leaves the marker where it is, so the Down after it reaches
            // "get up".
            game.Press("Up", "Down");
            Menu(game, " stay in bed", ">get up", " blank");
            game.Press("Down");
            Menu(game, " stay in bed", " get up", ">blank");
            game.Press("Down", "Up");
            Menu(game, " stay in bed", ">get up", " blank");
            game.Press("Up");
            Menu(game, ">stay in bed", " get up", " blank");
        }

        [Fact]
        public void EachChoiceRunsItsActionThenAKeyEndsTheGame()
        {
            var choices = new[]
            {
                (Moves: new string[0], Shown: BedText),
                (Moves: new[] { "Down" }, Shown: AriseText),
                (Moves: new[] { "Down", "Down" }, Shown: (string)null),
            };
            foreach (var (moves, shown) in choices)
            {
                using var game = new Game();
                ToMenu(game);
                game.Press(moves);
                game.Press("Enter");
                if (shown != null)
                {
                    game.WaitFor(shown);
                }
                // After the choice's action, the game keeps running until a key is pressed.
                Holds(game, "exit code");
                game.Press("x");
                // The "exit code" line is printed by the session's command after dotnet ends.
                string screen = game.WaitFor("exit code 0");
                // Text from the choices not taken must not appear; for blank, whose shown text is
                // null, both texts are checked.
                foreach (string text in new[] { BedText, AriseText }.Where(text => text != shown))
                {
                    Assert.DoesNotContain(text, screen);
                }
            }
        }
    }
}
