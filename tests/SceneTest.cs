using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host afresh, with no level state and unpaid billing, and builds only the
// objects its job touches.
public abstract class SceneTest
{
    protected readonly GameplayScene scene;

    protected SceneTest()
    {
        Host.Reset();
        scene = new GameplayScene();
        foreach (var field in typeof(GameConstants).GetFields().Where(f => !f.IsLiteral))
        {
            field.SetValue(null, field.FieldType == typeof(bool) ? false : 0);
        }
        Soomla.Store.SoomlaStore.paid = false;
    }

    // The HUD with the sound manager and the GamePlayManager that joins them, not yet loaded.
    protected GpUiManager Hud()
    {
        scene.Hud();
        scene.Sound();
        scene.Manager();
        return scene.hud;
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++)
        {
            Host.Frame(0.1f);
        }
    }
}
