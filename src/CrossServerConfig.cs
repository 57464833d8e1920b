/*
 * Holds one process-wide cross-server config: this zone's Id, the zones merged into it and the
 * time merging may begin.
 */
namespace ETModel
{
    public static class App { public static AppConfig Config = new(); }

    public class AppConfig { public CrossServerConfig CrossServer = new(); }

    public class CrossServerConfig
    {
        public int Id;
        public bool IsMergedTarget;
        public DateTime MergeTime;
        public List<int> MergedSource = new();

        // False before MergeTime: a premature run.
        public bool CheckMerge() => DateTime.Now >= MergeTime;

        /// <summary>
        /// Drops this zone's own Id, so Id 1 with sources 2,1 gives just [2].
        /// </summary>
        public List<int> GetMergedSources() => MergedSource.Where(v => v != Id).ToList();
    }

    public class ZoneMergeComponent { }
}
