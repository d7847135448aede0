using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MonoGame_Test.Tests
{
    /// <summary>
    /// This is Game2 stepped one frame at a time, with the keys held that a test chooses.
    /// </summary>
    public class TestGame : Game2
    {
        /// <summary>
        /// This is the list inside MonoGame that Keyboard.GetState() reports as held. Each new
        /// game hands the keyboard a list of its own.
        /// </summary>
        public static List<Keys> heldKeys => (List<Keys>)typeof(Keyboard)
            .GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        public TestGame()
        {
            IsFixedTimeStep = false;
            afterEarlierGame();
        }

        public int[] faces => rubicPos;
        public Cube[] pending => rubicResult;
        public int selected => rubicSelectedIndex;
        public string face => getCurrentFaceName();
        public Cube[] rubic => get<Cube[]>("rubic");

        /// <summary>
        /// This readies MonoGame for one more game in this process: it starts OpenAL again, which
        /// the game before shut down, and forgets that game's OpenGL context, which SDL has closed
        /// already and which Run would otherwise delete a second time.
        /// </summary>
        public static void afterEarlierGame()
        {
            typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController")
                .GetMethod("EnsureInitialized", BindingFlags.Static | BindingFlags.Public).Invoke(null, null);
            ((List<IntPtr>)typeof(GraphicsDevice).GetField("_disposeContexts", BindingFlags.Static | BindingFlags.NonPublic)
                .GetValue(null)).Clear();
        }

        /// <summary>
        /// This reads one of Game2's private fields.
        /// </summary>
        public T get<T>(string name)
        {
            return (T)typeof(Game2).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);
        }

        /// <summary>
        /// This runs one Update and Draw with the given keys held, then lets them go.
        /// </summary>
        public void frame(params Keys[] keys)
        {
            heldKeys.Clear();
            heldKeys.AddRange(keys);
            RunOneFrame();
            heldKeys.Clear();
        }

        /// <summary>
        /// This runs Update alone, without Draw or MonoGame's own per-frame work.
        /// </summary>
        public void update()
        {
            Update(new GameTime());
        }

        /// <summary>
        /// This presses a key for one frame and runs on until the game takes keys again.
        /// </summary>
        public void press(Keys key)
        {
            frame(key);
            for (int i = 0; i < 1000 && !get<bool>("isReady"); i++)
            {
                frame();
            }
        }

        /// <summary>
        /// This presses the arrow keys named in a list such as "Left,Up", one after the other.
        /// </summary>
        public void turn(string keys)
        {
            foreach (string key in keys.Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                press(Enum.Parse<Keys>(key));
            }
        }

        /// <summary>
        /// This runs frames until the opening scramble is over and returns how many turns it made.
        /// </summary>
        public int scramble()
        {
            int turns = 0;
            frame();
            for (int i = 0; i < 1000 && !get<bool>("isScrambled"); i++)
            {
                Cube[] before = rubic;
                frame();
                turns += before == rubic ? 0 : 1;
            }
            return turns;
        }

        /// <summary>
        /// This is where the centre of a piece now stands: the mean of its vertices.
        /// </summary>
        public static Vector3 center(Cube piece)
        {
            return piece.getVPC().Aggregate(Vector3.Zero, (sum, v) => sum + v.Position) / piece.getVPC().Length;
        }

        /// <summary>
        /// This is the centre of position n: layer (n-1)/9 from -Z, row ((n-1)%9)/3 from +Y and
        /// column (n-1)%3 from -X, two units apart.
        /// </summary>
        public static Vector3 place(int n)
        {
            return 2 * new Vector3((n - 1) % 3 - 1, 1 - (n - 1) % 9 / 3, (n - 1) / 9 - 1);
        }
    }
}
