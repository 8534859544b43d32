using UnityEngine;
using Xunit;

// The engine stand-in is global state: tests run one at a time, each on a reset engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected EngineTest()
    {
        EngineHost.Reset();
    }

    protected static GameObject Make(string name, GameObject parent = null, bool active = true) => MenuScene.Make(name, parent, active);
}
