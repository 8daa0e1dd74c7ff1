/*
 * Hero ids; their names form HeroManager's PlayerPrefs keys, so renaming one loses its saved
 * ownership.
 */
namespace Hero.Data
{
    public enum HeroId
    {
        Sven,
        Pudge,
        Jugger,
        DrowRanger
    }
}
