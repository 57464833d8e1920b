/*
 * Runs a zone merge when this cross server is configured as a merge target. It first checks that
 * merging is allowed, then logs the source zones. It then merges rank, dice-map match, red packet,
 * legion war and wild roar data in that order, awaiting each step before the next. The file also
 * registers awake and load systems that forward to the rank component's system methods.
 */
using System.Linq;
using ETModel;

namespace ETHotfix
{
    public static class ZoneMergeComponentSystem
    {
        public static async ETModel.ETTask Execute(this ETModel.ZoneMergeComponent self)
        {
            var server = ETModel.App.Config.CrossServer;

            if (server.IsMergedTarget)
            {
                // 由于 Merge 操作还分为：合并预约和合并数据操作，用户有可能误启动了过早 Merge
                // 下面会进行可合并判断
                if (!server.CheckMerge())
                {
                    // When CheckMerge fails, the method returns without logging, so no merge step
                    // runs.
                    return;
                }

                // The joined list is used only for the log line; sources 3 and 5 give "3,5".
                var source = string.Join(',', server.MergedSource.Select(v => v.ToString()));
                ETModel.Log.EventBlue($"战区 [{server.Id}] 开始执行合并操作，被合并战区列表为：{source}");

                var sources = server.GetMergedSources();

                // Every step receives the same sources list, and an exception from one step skips
                // all later steps.
                await ZoneRankComponentSystem.MergeAsync(ETModel.SingleComponent<ETModel.ZoneRankComponent>.Instance, server, sources);
                await ZoneDiceMapMatchComponentSystem.MergeAsync(ETModel.SingleComponent<ETModel.ZoneDiceMapMatchComponent>.Instance, server, sources);

                await ZoneRedPacketComponentSystem.MergeAsync(ETModel.SingleComponent<ETModel.ZoneRedPacketComponent>.Instance, server, sources);

                await ZoneLegionWarComponentSystem.MergeAsync(ETModel.SingleComponent<ETModel.ZoneLegionWarComponent>.Instance, server, sources);
                await ZoneWildRoarComponentSystem.MergeAsync(ETModel.SingleComponent<ETModel.ZoneWildRoarComponent>.Instance, server, sources);

                ETModel.Log.EventBlue($"战区 [{server.Id}] 结束执行合并操作");
            }
        }
    }

    // 这里有很多相同的内容，不想多写新文件找就在这了

    [ObjectSystem]
    public class ZoneRankComponentAwakeSystem : AwakeSystem<ETModel.ZoneRankComponent>
    {
        public override void Awake(ETModel.ZoneRankComponent self)
        {
            ZoneRankComponentSystem.Awake(self);
        }
    }

    [ObjectSystem]
    public class ZoneRankComponentLoadSystem : LoadSystem<ETModel.ZoneRankComponent>
    {
        public override void Load(ETModel.ZoneRankComponent self)
        {
            ZoneRankComponentSystem.Load(self);
        }
    }
}
