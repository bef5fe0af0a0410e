using FairyGUI;

namespace teach
{
    /// <summary>
    /// Registers the view classes of the "teach" package with the object factory. No class of
    /// the game belongs to that package, so there is nothing to bind.
    /// </summary>
    public class teachBinder
    {
        public static void BindAll()
        {
        }
    }
}
