/*
 * Bundles the game's data managers into one object. Each property below gets a freshly constructed
 * manager from its initializer, so all of them exist as soon as a MasterDataManager is created.
 * Any of them can be replaced through its public setter, and callers reach a table through the
 * matching property instead of building managers themselves.
 */
using Memory.DataManagers;

namespace Assets.Scripts.Data
{
    public class MasterDataManager
    {
        #region global data managers
        /// <summary>
        /// Managers for the shared game tables are created once per MasterDataManager, so two
        /// MasterDataManager objects hold separate, independent managers.
        /// </summary>
        public CurrencyTypeDataManager CurrencyTypeData { get; set; } = new CurrencyTypeDataManager();

        public GradeDataManager GradeData { get; set; } = new GradeDataManager();

        public RarityDataManager RarityData { get; set; } = new RarityDataManager();

        public ItemTypeDataManager ItemTypeData { get; set; } = new ItemTypeDataManager();

        public ItemSubTypeDataManager ItemSubTypeData { get; set; } = new ItemSubTypeDataManager();

        public BossSpecialDataManager BossSpecialData { get; set; } = new BossSpecialDataManager();

        public EffectDataManager EffectData { get; set; } = new EffectDataManager();

        public ItemClassDataManager ItemClassData { get; set; } = new ItemClassDataManager();

        public ItemClassEffectDataManager ItemClassEffectData { get; set; } = new ItemClassEffectDataManager();

        public LevelRangeDataManager LevelRangeData { get; set; } = new LevelRangeDataManager();

        public PlayerLevelRangeDataManager PlayerLevelRangeData { get; set; } = new PlayerLevelRangeDataManager();

        public DropItemDataManager DropItemData { get; set; } = new DropItemDataManager();

        public LevelRangeDropItemDataManager LevelRangeDropItemData { get; set; } = new LevelRangeDropItemDataManager();

        public SummonItemDataManager SummonItemData { get; set; } = new SummonItemDataManager();

        public SummonItemGradeDataManager SummonItemGradeData { get; set; } = new SummonItemGradeDataManager();

        public MissionTypeDataManager MissionTypeData { get; set; } = new MissionTypeDataManager();

        public MissionDataManager MissionData { get; set; } = new MissionDataManager();
        #endregion

        #region helper data manager

        /// <summary>
        /// PlayerDataManager sits apart from the global tables, in its own helper region, but is
        /// created eagerly in the same way.
        /// </summary>
        public PlayerDataManager PlayerData { get; set; } = new PlayerDataManager();
        #endregion
    }
}
