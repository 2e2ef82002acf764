/*
 * Holds the two morning outcomes the opening menu can run; each static method fits the MenuAction
 * delegate and types its line through Helpers.PrintSlow.
 */
namespace CottageStory
{
    public delegate void MenuAction();
    class Cottage
    {
        public static void Bed()
        {
            new Helpers().PrintSlow("You pull the blanket back over your head and stay in bed, letting the morning pass you by.");
        }
        public static void Arise()
        {
            new Helpers().PrintSlow("You throw the blanket aside and get up from the bed, the wooden floor cool under your feet.");
        }
    }
}
