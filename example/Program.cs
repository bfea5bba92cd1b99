// Starts the gameplay scene as Unity would and plays one level as a player does: confirms the
// objective, flies, takes hits, pauses and resumes, and finishes the level. It prints what the
// HUD shows as it changes, and at the end the coins and the unlocked level.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    const int Level = 3;
    const float Damage = 35;

    static GpUiManager hud;
    static GameObject[] watched;
    static bool[] shown;
    static float clock;
    static string bars = "";

    static void Main()
    {
        // What the level selection, which is not in this code, leaves behind.
        PlayerPrefs.SetInt("Selected_level", Level);
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, Level);
        GameConstants.currentLevel = Level;

        var scene = new GameplayScene();
        hud = scene.Hud();
        var sound = scene.Sound();
        scene.Manager();
        var hero = scene.Hero();
        var levelEnd = scene.LevelEnd(hud.levelCompleteDialogue);
        scene.Load();
        watched = new[] { hud.objectiveDialogue, hud.pauseDialogue, hud.levelCompleteDialogue, hud.levelFailDialogue, hud.coinField, hud.GlowImage }
            .Concat(hud._gameplayBar).ToArray();
        shown = new bool[watched.Length];

        Say($"Level {Level} starts");
        hud.ShowObjectiveDialogue("Stop the criminals before the time runs out.");
        Play(1);
        Say("The player confirms the objective");
        hud.ShowControls(hud.objectiveDialogue);
        Play(3);
        Say("The robot flies");
        hud.SetFlying(true);
        Play(4);
        hud.SetFlying(false);
        for (int hit = 1; hit <= 3; hit++)
        {
            Say($"The robot is hit for {Damage}");
            hero.ApplyDamage(Damage);
            Play(1);
        }
        Say($"Warning beep playing: {sound.warningBeep.isPlaying}");
        Say("The player pauses");
        hud.ShowPauseDialogue();
        Play(2);
        Say("The player resumes");
        hud.ShowControls(hud.pauseDialogue);
        Play(2);
        Say("The last criminal is down");
        hud.ShowLevelCompleteDialogue();
        Play(3);
        Say("The player presses Next");
        levelEnd.NextClicked();
        Say($"Coins: {PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0)}; levels unlocked up to {PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0)}");
    }

    static void Say(string what)
    {
        Console.WriteLine($"{clock,5:0.0}s  {what}");
    }

    // Runs frames of a tenth of a second; each second it shows the bars if they changed, and
    // each frame the dialogues and HUD parts that opened or closed.
    static void Play(float seconds)
    {
        for (int i = 0; i < seconds * 10; i++)
        {
            Host.Frame(0.1f);
            clock += 0.1f;
            for (int j = 0; j < watched.Length; j++)
            {
                if (watched[j].activeSelf != shown[j])
                {
                    shown[j] = watched[j].activeSelf;
                    Say((shown[j] ? "shown: " : "hidden: ") + watched[j].name);
                }
            }
            string now = $"timer {hud.timerFiller.fillAmount:0.000}  stamina {hud.staminaFiller.fillAmount:0.00}  health {hud.healthBarFiller.fillAmount:0.00}";
            if (i % 10 == 9 && now != bars)
            {
                bars = now;
                Say(now);
            }
        }
    }
}
