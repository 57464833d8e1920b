// Stand-in for the ET framework and for the zone systems that a merge drives, which only log.
using System.Runtime.CompilerServices;

namespace ETModel
{
    [AsyncMethodBuilder(typeof(ETTask))]
    public class ETTask
    {
        readonly TaskCompletionSource<bool> tcs = new();

        public static ETTask CompletedTask { get { var task = new ETTask(); task.SetResult(); return task; } }
        public static ETTask Create() => new();
        public ETTask Task => this;
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void SetResult() => tcs.SetResult(true);
        public void SetException(Exception exception) => tcs.SetException(exception);
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine) where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => awaiter.OnCompleted(stateMachine.MoveNext);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine) where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => awaiter.UnsafeOnCompleted(stateMachine.MoveNext);
        public TaskAwaiter<bool> GetAwaiter() => tcs.Task.GetAwaiter();
    }

    public static class Log { public static void EventBlue(string message) => Console.WriteLine(message); }

    public class ObjectSystemAttribute : Attribute { }
    public abstract class AwakeSystem<T> { public abstract void Awake(T self); }
    public abstract class LoadSystem<T> { public abstract void Load(T self); }

    public static class SingleComponent<T> where T : new() { public static T Instance = new(); }

    public class ZoneRankComponent { }
    public class ZoneDiceMapMatchComponent { }
    public class ZoneRedPacketComponent { }
    public class ZoneLegionWarComponent { }
    public class ZoneWildRoarComponent { }
}

namespace ETHotfix
{
    using ETModel;

    public class ZoneComponentSystem
    {
        public static ETTask MergeAsync(object self, CrossServerConfig server, List<int> sources)
        {
            Log.EventBlue($"{self.GetType().Name}: {string.Join(',', sources)} -> {server.Id}");
            return ETTask.CompletedTask;
        }
    }

    public class ZoneRankComponentSystem : ZoneComponentSystem
    {
        public static void Awake(ZoneRankComponent self) => Log.EventBlue("ZoneRankComponent Awake");
        public static void Load(ZoneRankComponent self) => Log.EventBlue("ZoneRankComponent Load");
    }

    public class ZoneDiceMapMatchComponentSystem : ZoneComponentSystem { }
    public class ZoneRedPacketComponentSystem : ZoneComponentSystem { }
    public class ZoneLegionWarComponentSystem : ZoneComponentSystem { }
    public class ZoneWildRoarComponentSystem : ZoneComponentSystem { }

    // The server's start; arguments: zone Id, zones merged into it, merge time.
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = App.Config.CrossServer;
            server.Id = int.Parse(args[0]);
            server.MergedSource = args[1].Split(',').Select(int.Parse).ToList();
            server.MergeTime = DateTime.Parse(args[2]);
            server.IsMergedTarget = true;
            new ZoneRankComponentAwakeSystem().Awake(SingleComponent<ZoneRankComponent>.Instance);
            new ZoneMergeComponent().Execute().GetAwaiter().GetResult();
        }
    }
}
