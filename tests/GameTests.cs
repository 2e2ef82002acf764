using System;
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace CottageStory.Tests
{
    public class GameTests
    {
        const string First = "You awaken, the morning light shining through the window behind you as you lay on the bed.";
        const string Second = "The bed, short and simple, is on the left side of the loft that is the second floor of your cottage.";
        const string Third = "It's a basic wooden floor, covering the rear third of the house.";

        // What should come next has not come a while after the screen is as it is.
        static void Holds(Game game, string next)
        {
            Thread.Sleep(500);
            Assert.DoesNotContain(next, game.Screen());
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
    }
}
