namespace Transplantation
{
    /// <summary>
    /// Saved game state kept by DalmebexGameSaveManager as XML; the hero's stat values.
    /// </summary>
    public class GameData
    {
        public HeroUiValueInfo heroUiValueInfo = new HeroUiValueInfo();
    }
}
