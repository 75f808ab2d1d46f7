using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mobius.Tests
{
    /// <summary>
    /// Runs the real Game1 frame by frame in its window (under Xvfb), as Program starts it.
    /// Keys go into the keyboard state the window's key events fill; the mouse is moved and
    /// pressed on the X server with xdotool, and the window's events are pumped every frame.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        public readonly Game1 Game;
        readonly List<Keys> keys;
        readonly object platform;
        readonly MethodInfo pumpEvents;

        public GameDriver(bool active = true)
        {
            // The level files are read relative to the working directory, as the README's start
            // command sets it.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Game = new Game1();
            platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
            pumpEvents = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);
            keys = (List<Keys>)platform.GetType().GetField("_keys", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(platform);
            Game.RunOneFrame();
            SetActive(active);
        }

        public GameLayout GameLayout
        {
            get { return (GameLayout)Game.gameLayout; }
        }

        internal LevelLayout Level
        {
            get { return Get<LevelLayout>(GameLayout, "levelLayout"); }
        }

        internal List<Enemy> Enemies
        {
            get { return Get<List<Enemy>>(Get<EnemyManager>(Level, "enemyManager"), "allEnemies"); }
        }

        internal BulletCollectionManager Bullets
        {
            get { return Get<BulletCollectionManager>(Level, "bulletManager"); }
        }

        /// <summary>
        /// Reads a private field, for state that the game keeps to itself.
        /// </summary>
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Writes a private field, for state that the game keeps to itself.
        /// </summary>
        public static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
        }

        /// <summary>
        /// Marks levels completed as finishing them does, for the tests that start further on.
        /// </summary>
        public void Completed(params int[] levels)
        {
            GameLevel[] all = Get<GameLevel[]>(GameLayout, "levels");
            foreach (int n in levels)
                all[n].Completed = true;
        }

        /// <summary>
        /// Kills every enemy alive, as a killing hit does, and runs the frame that removes them.
        /// </summary>
        internal void KillEnemies()
        {
            foreach (Enemy enemy in Enemies)
                enemy.Dead = true;
            Frames(1);
        }

        /// <summary>
        /// Kills each wave as it comes until the level is over.
        /// </summary>
        internal void CompleteLevel()
        {
            RunUntil(() =>
            {
                KillEnemies();
                return Level.IsOver();
            }, 30, "the level's end");
        }

        /// <summary>
        /// Gives or takes the window's focus, as the window's focus events do.
        /// </summary>
        public void SetActive(bool active)
        {
            platform.GetType().GetProperty("IsActive").SetValue(platform, active);
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                pumpEvents.Invoke(platform, null);
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// Runs frames for the given real time, so game timers and System.Timers both pass.
        /// </summary>
        public void RunFor(double seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
                Frames(1);
        }

        /// <summary>
        /// Runs frames until the condition holds, failing after the given real time.
        /// </summary>
        public void RunUntil(Func<bool> condition, double seconds, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting for " + what);
                Frames(1);
            }
        }

        public void KeyDown(Keys key)
        {
            if (!keys.Contains(key))
                keys.Add(key);
        }

        public void KeyUp(Keys key)
        {
            keys.Remove(key);
        }

        /// <summary>
        /// Holds the key long enough for a layout to see the press, then lets it go.
        /// </summary>
        public void Press(Keys key)
        {
            KeyDown(key);
            Frames(3);
            KeyUp(key);
            Frames(3);
        }

        public void MoveMouse(int x, int y)
        {
            Rectangle window = Game.Window.ClientBounds;
            XDoToolUntil("mousemove " + (window.X + x) + " " + (window.Y + y), () => Mouse.GetState().Position == new Point(x, y));
            Frames(2);
        }

        // The window reads the pointer's state again only after the pointer moves, as a hand
        // always moves it a little.
        internal const string Jiggle = " mousemove_relative 1 0 mousemove_relative -- -1 0";

        public void MouseDown()
        {
            XDoToolUntil("mousedown 1", () => Mouse.GetState().LeftButton == ButtonState.Pressed);
            Frames(2);
        }

        public void MouseUp()
        {
            XDoToolUntil("mouseup 1", () => Mouse.GetState().LeftButton == ButtonState.Released);
            Frames(2);
        }

        /// <summary>
        /// Runs an xdotool command, then frames until the game has seen what it did.
        /// </summary>
        public void XDoToolUntil(string args, Func<bool> seen)
        {
            XDoTool(args + Jiggle);
            RunUntil(seen, 1, args);
        }

        /// <summary>
        /// Presses and releases the left button at a point of the window.
        /// </summary>
        public void Click(int x, int y)
        {
            MoveMouse(x, y);
            MouseDown();
            MouseUp();
        }

        internal static void XDoTool(string args)
        {
            using (Process process = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
            {
                if (!process.WaitForExit(10000))
                    process.Kill();
            }
        }

        public void Dispose()
        {
            XDoTool("mouseup 1");
            Game.Dispose();
        }
    }
}
