/*
 * Plays the opening scene: three typed lines, each held until a key press, then a three-entry menu
 * whose confirmed entry runs the matching Cottage action.
 */
using CottageStory;
using System;

namespace CottageStory
{
    class Start
    {
        static void Main(string[] args)
        {
            Helpers methods = new Helpers();
            methods.PrintSlow("You awaken, the morning light shining through the window behind you as you lay on the bed.");
            Console.ReadKey();
            methods.PrintSlow("The bed, short and simple, is on the left side of the loft that is the second floor of your cottage.");
            Console.ReadKey();
            methods.PrintSlow("It's a basic wooden floor, covering the rear third of the house.");
            Console.ReadKey();
            // Branch draws entries 0 to 2, so three are needed; options has two actions, so
            // confirming "blank" runs nothing.
            string[] choices = { "stay in bed", "get up", "blank" };
            methods.Branch(choices, options);
            Console.ReadKey();
        }
        static MenuAction[] options = { Cottage.Bed, Cottage.Arise };
    }
}
