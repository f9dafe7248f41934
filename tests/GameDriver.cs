using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xna_codecamp_v2;
using Xunit;

// The game tests share one display and one keyboard, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the real game a frame at a time on this machine's X display (Xvfb here) and types keys on
/// its window with xdotool, as a person would.
/// </summary>
sealed class GameDriver : IDisposable
{
    public readonly Game1 Game = new Game1();
    readonly object platform;
    readonly MethodInfo pumpEvents;

    public GameDriver()
    {
        // RunOneFrame neither shows the window nor reads its events, as Run does; a hidden window
        // gets no keys, so both are done here through MonoGame's own SDL calls.
        platform = typeof(Game).GetField("Platform", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Game);
        pumpEvents = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.Instance | BindingFlags.NonPublic);
        Game.RunOneFrame();
        // MonoGame opens its OpenAL context once a process, and an earlier test's game closed it.
        typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController")
            .GetMethod("EnsureInitialized", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
        var show = (Delegate)typeof(Game).Assembly.GetType("Sdl+Window")
            .GetField("Show", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        show.DynamicInvoke(Game.Window.Handle);
        Frames(2);
    }

    public GameScreen[] Screens => Game.Components.OfType<ScreenManager>().Single().GetScreens();

    public GameScreen Top => Screens.Last();

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            pumpEvents.Invoke(platform, null);
            Game.RunOneFrame();
        }
    }

    /// <summary>
    /// Presses and releases each key in turn (xdotool key names), a frame or two apart.
    /// </summary>
    public void Tap(params string[] keys)
    {
        foreach (string key in keys)
        {
            Process.Start("xdotool", "keydown " + key).WaitForExit();
            Frames(2);
            Process.Start("xdotool", "keyup " + key).WaitForExit();
            Frames(2);
        }
    }

    /// <summary>
    /// Runs frames until the top screen is a T that has finished coming on, for at most ten seconds
    /// of frames.
    /// </summary>
    public T WaitFor<T>() where T : GameScreen
    {
        for (int i = 0; i < 600 && !(Top is T && Top.ScreenState == ScreenState.Active); i++)
            Frames(1);

        return Assert.IsType<T>(Top);
    }

    /// <summary>
    /// From the main menu, types the keys that choose an entry and waits for the screen it opens.
    /// </summary>
    public T Choose<T>(params string[] keys) where T : GameScreen
    {
        WaitFor<MainMenuScreen>();
        Tap(keys);
        return WaitFor<T>();
    }

    /// <summary>
    /// The colour drawn last frame at a point of the window.
    /// </summary>
    public Color Pixel(int x, int y)
    {
        var data = new Color[1];
        Game.GraphicsDevice.GetBackBufferData(new Rectangle(x, y, 1, 1), data, 0, 1);
        return data[0];
    }

    /// <summary>
    /// Whose piece is drawn at the centre of board square (x, y): 201 for player one's (red
    /// placeholders), 202 for player two's (blue), 0 for none.
    /// </summary>
    public int Side(int x, int y)
    {
        Color c = Pixel(196 + 60 * x + 27, 36 + 60 * y + 27);
        if (c.R > 150 && c.G < 100 && c.B < 100)
            return 201;
        if (c.B > 150 && c.R < 100 && c.G < 100)
            return 202;
        return 0;
    }

    public void Dispose()
    {
        Game.Dispose();
    }
}
