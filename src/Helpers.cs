using System;
using static CottageStory.Cottage;

namespace CottageStory
{
    class Helpers
    {
        // Prints text as if it's being typed in real time with the Enter key to skip the slow typing animation
        public void PrintSlow(string text)
        {
            // Once Enter is seen, the remaining characters print with no delay. Other keys are
            // read and dropped so they do not pile up.
            bool fastForward = false;
            for (int i = 0; i < text.Length; i++)
            {
                Console.Write(text[i]);
                if (!fastForward)
                {
                    System.Threading.Thread.Sleep(30);
                }
                if (Console.KeyAvailable)
                {
                    // The key is read after the character is written, so skipping starts from the
                    // next character.
                    if (Console.ReadKey(true).Key == ConsoleKey.Enter)
                    {
                        fastForward = true;
                    }
                }
            }
            Console.Write("\n");
        }
        // Clears the previous Console.Write to prepare for the next one
        public void PrintClear(string text, int offset)
        {
            // Offset is how many lines up to move before writing. It is nonzero only for the first
            // line of a redraw, and zero for the lines that follow.
            Console.SetCursorPosition(0, Console.CursorTop - offset);
            // A blank line one short of the buffer width leaves the cursor on the same line on any
            // console, so the next step moves it back to the start of that line.
            Console.Write(new string(' ', Console.BufferWidth - 1));
            Console.SetCursorPosition(0, Console.CursorTop);
            Print(text);
        }
        public void Print(string text)
        {
            Console.WriteLine(text);
        }
        public void Branch(string[] choices, MenuAction[] options)
        {
            // Creates the number of spaces needed to print for the array
            for (int i = 0; i < choices.Length; i++)
            {
                // This reserves one blank line per choice. Each redraw then moves up that many
                // lines and overwrites them in place.
                Console.Write("\n");
            }
            int selected = 0; // Selected is the current menu option, not yet confirmed
            bool halt = false; // Halt sets to true when the user Enter's the menu
            int number = choices.Length; // Number is the number of spaces that were created in the first for loop
            while (!halt)
            {
                // If this is the first choice
                if (selected == 0)
                {
                    // With three choices, this call climbs 3 lines to the top of the menu. The two
                    // calls after it each print on the line below.
                    PrintClear(">" + choices[0], number);
                    PrintClear(" " + choices[1], 0);
                    PrintClear(" " + choices[2], 0);
                    // Keys other than the arrows and Enter leave the selection unchanged, so the
                    // loop just redraws the same menu.
                    ConsoleKey Key = Console.ReadKey(true).Key;
                    if (Key == ConsoleKey.DownArrow)
                    {
                        selected = 1;
                        continue;
                    }
                    else if (Key == ConsoleKey.Enter)
                    {
                        halt = true;
                    }
                }
                // If this is the second choice
                if (selected == 1)
                {
                    PrintClear(" " + choices[0], number);
                    PrintClear(">" + choices[1], 0);
                    PrintClear(" " + choices[2], 0);
                    ConsoleKey Key = Console.ReadKey(true).Key;
                    if (Key == ConsoleKey.UpArrow)
                    {
                        selected = 0;
                        continue;
                    }
                    else if (Key == ConsoleKey.DownArrow)
                    {
                        selected = 2;
                        continue;
                    }
                    else if (Key == ConsoleKey.Enter)
                    {
                        halt = true;
                    }
                }
                // If this is the third choice
                if (selected == 2)
                {
                    PrintClear(" " + choices[0], number);
                    PrintClear(" " + choices[1], 0);
                    PrintClear(">" + choices[2], 0);
                    ConsoleKey Key = Console.ReadKey(true).Key;
                    if (Key == ConsoleKey.UpArrow)
                    {
                        selected = 1;
                    }
                    else if (Key == ConsoleKey.Enter)
                    {
                        halt = true;
                    }
                }
            }
            // The filler entries past the actions have none to run.
            if (selected < options.Length)
            {
                options[selected]();
            }
        }
    }
    
}
