/*
 * Checks SoundManager: its default volumes and single instance, that each play or set method
 * drives exactly one source at the music or sound volume, the special rules of the weapon sounds,
 * and the click from Testing. Sources are read back through reflection, and one-shot sounds
 * through Host.Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
    [Fact]
    public void VolumesLoadTheirDefaultsSaveAndTheFirstManagerStays()
    {
        var first = scene.Sound();
        scene.Load();
        Assert.Same(first, SoundManager.instance);
        Assert.Equal(0.6f, first.musicValue);
        Assert.Equal(0.8f, first.soundValue);

        first.musicValueChanged(0.3f);
        first.soundValueChanged(0.5f);
        Assert.Equal(0.3f, first.mm.volume);
        // A second manager leaves the first as instance but picks up the volumes the first one has
        // just set.
        var second = scene.Add<SoundManager>("Second Sound Manager");
        Assert.Same(first, SoundManager.instance);
        Assert.Equal(0.3f, second.musicValue);
        Assert.Equal(0.5f, second.soundValue);

        // gp follows the music value and blastSound the sound value.
        first.SetGp(true);
        Assert.Equal(0.3f, first.gp.volume);
        first.PlayBlastSound();
        Assert.Equal(0.5f, first.blastSound.volume);
    }

    [Fact]
    public void EachPlayOrSetMethodDrivesItsOwnSourceAtAVolumeSetting()
    {
        var sound = scene.Sound();
        scene.Load();
        sound.musicValueChanged(0.3f);
        sound.soundValueChanged(0.5f);
        var sources = typeof(SoundManager).GetFields().Select(f => f.GetValue(sound)).OfType<AudioSource>().ToArray();
        // PlayEnemyFireSound is left out because its one shot shows only in Host.Log. A method
        // with one parameter is an on/off toggle, tried with true and then false; each source is
        // stopped afterwards so the next Single finds only one playing.
        foreach (var method in typeof(SoundManager).GetMethods().Where(m => m.DeclaringType == typeof(SoundManager)
            && (m.Name.StartsWith("Play") || m.Name.StartsWith("Set")) && m.Name != "PlayEnemyFireSound"))
        {
            bool toggles = method.GetParameters().Length == 1;
            method.Invoke(sound, toggles ? new object[] { true } : null);
            var playing = Assert.Single(sources, source => source.isPlaying);
            Assert.Contains(playing.volume, new[] { 0.3f, 0.5f });
            if (toggles)
            {
                method.Invoke(sound, new object[] { false });
            }
            Assert.Equal(toggles, !playing.isPlaying);
            playing.Stop();
        }
    }

    [Fact]
    public void WeaponSoundsKeepTheirRules()
    {
        var sound = scene.Sound();
        scene.Load();
        sound.miniGunFireSound.clip = new AudioClip { length = 1 };
        sound.SetMiniGunFiredSound(true);
        Run(0.5f);
        // A second start while playing does not restart the clip, which is still at 0.5; the
        // one-second clip has ended by 1.1, and once levelCompleted is set a stop request leaves
        // it playing.
        sound.SetMiniGunFiredSound(true);
        Assert.Equal(0.5f, sound.miniGunFireSound.time, 3);
        Run(0.6f);
        Assert.False(sound.miniGunFireSound.isPlaying);
        sound.SetMiniGunFiredSound(true);
        sound.levelCompleted = true;
        sound.SetMiniGunFiredSound(false);
        Assert.True(sound.miniGunFireSound.isPlaying);

        sound.SetRocketFiredSound(true);
        sound.rocketFireSound.Stop();
        // Started again after being stopped, the rocket sound stays silent.
        sound.SetRocketFiredSound(true);
        Assert.False(sound.rocketFireSound.isPlaying);

        sound.PlayEnemyFireSound();
        Assert.Contains("enemyFireSound one shot at 0.05", Host.Log);
        Host.Log.Clear();
        // With the sound volume at zero, or with the player dead, enemy fire logs nothing.
        sound.soundValueChanged(0);
        sound.PlayEnemyFireSound();
        sound.soundValueChanged(0.8f);
        sound.playerDied = true;
        sound.PlayEnemyFireSound();
        Assert.Empty(Host.Log);
    }

    [Fact]
    public void ClickPlaysTheClickSound()
    {
        var sound = scene.Sound();
        var button = scene.Add<Testing>("Button");
        scene.Load();
        button.ButtonClicked();
        Assert.True(sound.buttonClickSound.isPlaying);
        Assert.Equal(0.8f, sound.buttonClickSound.volume);
    }
}
