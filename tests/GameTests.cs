/*
 * Tests drive a TestGame, a Game2 stepped one frame at a time with chosen keys held, and check
 * each thing a player can do: loading and drawing, the opening scramble, whole-cube turns, keypad
 * selection, slice turns, the update sound and quitting with Escape. Each test makes its own game
 * in a using block, so it is disposed before the next test makes another. Game2's private fields
 * are read by name through get. MonoGame's held-key list and sound pool are reached by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MonoGame_Test.Tests
{
    /// <summary>
    /// One test for each job that the game offers a player.
    /// </summary>
    public class GameTests
    {
        [Fact]
        public void startLoadsTheContentAndDrawsTheCubeOnBlue()
        {
            // Console output is captured before the game exists, so the text printed during the
            // first frame lands in this writer.
            StringWriter console = new StringWriter();
            Console.SetOut(console);
            using (TestGame game = new TestGame())
            {
                game.frame();

                Assert.StartsWith("Initial Positions:", console.ToString());
                Assert.NotNull(game.get<SpriteFont>("titleFont"));
                Assert.NotNull(game.get<SpriteFont>("detailFont"));
                int width = game.GraphicsDevice.PresentationParameters.BackBufferWidth;
                Color[] screen = new Color[width * game.GraphicsDevice.PresentationParameters.BackBufferHeight];
                game.GraphicsDevice.GetBackBufferData(screen);
                // The last pixel is a back-buffer corner, where only the clear colour shows.
                Assert.Equal(Color.CornflowerBlue, screen[screen.Length - 1]);
                // Length/2 + width/2 sits near the centre, where the cube is drawn; for an 800x480
                // buffer it is 192400, row 240, column 400.
                Assert.NotEqual(Color.CornflowerBlue, screen[screen.Length / 2 + width / 2]);
            }
        }

        [Fact]
        public void openingScrambleTurnsTenToNineteenSlicesThenWaitsOnFront()
        {
            using (TestGame game = new TestGame())
            {
                game.frame();
                Cube[] start = game.rubic;

                // scramble counts the frames in which rubic was replaced, one for each slice turn.
                int turns = game.scramble();

                Assert.InRange(turns, 10, 19);
                Assert.NotEqual(start, game.rubic);
                Assert.Equal("Front", game.face);
                Assert.Equal(0, game.get<int>("nbMoves"));
                Assert.True(game.get<bool>("isReady"));
            }
        }

        [Fact]
        public void leftTurnsTheWholeCubeToTheRightFace()
        {
            using (TestGame game = new TestGame())
            {
                game.scramble();

                game.press(Keys.Left);

                Assert.Equal("Right", game.face);
                Assert.Equal(new[] { 6, 5, 3, 4, 1, 2 }, game.faces);
                // The float is compared exactly, so the turn must end on this value and not merely
                // near it.
                Assert.Equal(-1.87f, game.get<float>("rotY"));
            }
        }

        [Fact]
        public void numberKeySelectsAndHighlightsThePieceAtThatPlace()
        {
            using (TestGame game = new TestGame())
            {
                game.scramble();
                // selected is 1-based and -1 when nothing is picked; NumPad9 is expected to give 1
                // (rubic[0]) and NumPad1 to give 9 (rubic[8]).
                Cube topRight = game.rubic[0];
                Cube bottomLeft = game.rubic[8];
                Color[] colors = topRight.getVPC().Select(v => v.Color).ToArray();

                game.press(Keys.NumPad9);
                Assert.Equal(1, game.selected);
                Assert.True(topRight.isSelected());
                Assert.NotEqual(colors, topRight.getVPC().Select(v => v.Color));

                game.press(Keys.NumPad1);
                Assert.Equal(9, game.selected);
                Assert.False(topRight.isSelected());
                Assert.Equal(colors, topRight.getVPC().Select(v => v.Color));
                Assert.True(bottomLeft.isSelected());

                // Pressing the selected piece's key again clears the selection.
                game.press(Keys.NumPad1);
                Assert.Equal(-1, game.selected);
                Assert.False(bottomLeft.isSelected());
            }
        }

        [Fact]
        public void arrowTurnsTheSliceThroughTheSelectedPiece()
        {
            using (TestGame game = new TestGame())
            {
                game.scramble();
                game.press(Keys.NumPad9);
                Cube piece = game.rubic[0];

                // A plain frame, not press, stops mid-turn so that pending (rubicResult) can be
                // read before the turn finishes.
                game.frame(Keys.Up);
                Cube[] expected = game.pending;
                // Keys.None holds nothing; press just runs frames until isReady is set again.
                game.press(Keys.None);

                // At the end of the turn, that same array becomes rubic.
                Assert.Same(expected, game.rubic);
                Assert.NotSame(piece, game.rubic[0]);
                Assert.False(piece.isSelected());
                Assert.Equal(-1, game.selected);
                Assert.Equal(1, game.get<int>("nbMoves"));
            }
        }

        [Fact]
        public void soundPlaysOnEveryUpdate()
        {
            // MonoGame's private static list of playing sound instances lets the test count sounds
            // without the game's help.
            IList playing = (IList)typeof(SoundEffect).Assembly
                .GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool")
                .GetField("_playingInstances", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

            using (TestGame game = new TestGame())
            {
                game.scramble();
                int before = playing.Count;

                // update() calls Update directly, skipping Draw and the framework's frame work.
                game.update();
                game.update();

                // Update keeps one instance playing and starts no further one while it plays.
                Assert.Equal(before, playing.Count);
                Assert.Equal(SoundState.Playing, game.get<SoundEffectInstance>("updateSound").State);
                Assert.True(game.get<SoundEffect>("soundEffect").Duration > TimeSpan.Zero);
                // A full frame with Left held must still leave at least one instance playing.
                game.frame(Keys.Left);
                Assert.NotEmpty(playing);
            }
        }

        [Fact]
        public void escapeEndsTheGameThatProgramRuns()
        {
            // Escape is held as soon as the game that Program creates hands the keyboard its list.
            List<Keys> before = TestGame.heldKeys;
            // The new game is detected when the held-key list stops being the same object as
            // before; Escape is then added so the game ends.
            Thread presser = new Thread(() =>
            {
                while (TestGame.heldKeys == before)
                {
                    Thread.Sleep(1);
                }
                TestGame.heldKeys.Add(Keys.Escape);
            });
            // A background thread cannot keep the test process alive if the wait never ends.
            presser.IsBackground = true;
            presser.Start();
            // Earlier tests' games shut down OpenAL and left their contexts listed, so both are
            // reset before the next run.
            TestGame.afterEarlierGame();
            StringWriter console = new StringWriter();
            Console.SetOut(console);

            // The assembly's entry point is Program.Main; it returns only after Escape has ended
            // the game.
            typeof(Game2).Assembly.EntryPoint.Invoke(null, null);

            Assert.StartsWith("Initial Positions:", console.ToString());
        }
    }
}
