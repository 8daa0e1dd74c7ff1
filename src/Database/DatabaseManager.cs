using CraftSystem.Manager;
using Hero.Data;

namespace Database
{
    /// <summary>
    /// The game's fixed data, read once.
    /// </summary>
    public class DatabaseManager
    {
        public CraftSystemDbManager CraftSystemDbManager { get; } = new CraftSystemDbManager();
        public HeroDatabaseManager HeroDatabaseManager { get; } = new HeroDatabaseManager();
    }
}
