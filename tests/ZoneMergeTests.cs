/*
 * Runs Program.Main with zone arguments and captures console output as lines; a merge time still
 * ahead should print one line, while a past one should print each zone system's merge.
 */
using ETHotfix;
using ETModel;
using Xunit;

public class ZoneMergeTests
{
    static string[] Run(Action action)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        action();
        // Trim removes the final newline, so the split leaves no empty last element.
        return output.ToString().Trim().Split('\n');
    }

    [Fact]
    public void MergeRunsEachZoneSystemOnceMergeTimeHasCome()
    {
        Assert.Single(Run(() => Program.Main(new[] { "1", "2,1", "2999-01-01" })));
        var lines = Run(() => Program.Main(new[] { "1", "2,1", "2000-01-01" }));
        Assert.EndsWith("2,1", lines[1]);
        // Id 1 is dropped from sources 2,1, so each system should log 2 -> 1.
        Assert.Equal(new[] { "Rank", "DiceMapMatch", "RedPacket", "LegionWar", "WildRoar" }.Select(n => $"Zone{n}Component: 2 -> 1"), lines[2..^1]);
    }

    [Fact]
    public void RankSystemsHandAwakeAndLoadOn()
    {
        var rank = new ZoneRankComponent();
        Assert.Equal(new[] { "ZoneRankComponent Awake", "ZoneRankComponent Load" },
            Run(() => { new ZoneRankComponentAwakeSystem().Awake(rank); new ZoneRankComponentLoadSystem().Load(rank); }));
    }
}
