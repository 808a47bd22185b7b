using System.Globalization;
using UnityEngine;
using Xunit;

// The tests share the engine's and the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: the engine, the saved settings and the game's own statics.
public abstract class Fresh
{
    protected Fresh()
    {
        Engine.Reset();
        AdMangager.Instance = null;
        loading.showad = false;
        loading.levelname = null;
        ingame.is_mission = false;
        MyTool.isFinish = false;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    protected static T Make<T>() where T : Component
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    protected static void Mission(int stage, int mission)
    {
        ingame.is_mission = true;
        ingame.cur_stage = stage;
        ingame.cur_mission = mission;
    }
}
