/*
 * Provides one static, shared LevelManager instance built on LevelRangeDataManager.
 */
using Memory.DataManagers;

namespace Assets.Scripts.Data
{
    public class LevelManager : LevelRangeDataManager
    {
        public static LevelManager Instance { get; } = new LevelManager();

        public void SetLevel()
        {

        }
    }
}
