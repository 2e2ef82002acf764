namespace CottageStory
{
    /// <summary>
    /// Any parameterless void method can be stored as a menu action.
    /// </summary>
    public delegate void MenuAction();
    class Cottage
    {
        public static void Bed()
        {

        }
        public static void Arise()
        {

        }
    }
}
