/*
 * Theories check the rules the game's jobs rest on against measured geometry. After each slice
 * turn, the vertex centre of each piece must match the place its rubic index stands for. The
 * number keys must map to screen positions laid out like a keypad, projected through the game's
 * own effect. Arrow sequences from each face must reach the named face. Every case starts from a
 * fresh TestGame that has finished its scramble.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MonoGame_Test.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: which piece a number key picks, which slice turns move
    /// the pieces where rubic says they are, and which whole-cube turns each face allows.
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        public void everySliceTurnLeavesEachPieceAtItsPlaceInRubic(int face)
        {
            using (TestGame game = new TestGame())
            {
                game.scramble();

                // Keys 1, 5 and 9 pick a piece in each of the three rows and columns.
                foreach (Keys number in new[] { Keys.NumPad1, Keys.NumPad5, Keys.NumPad9 })
                {
                    foreach (Keys arrow in new[] { Keys.Up, Keys.Down, Keys.Left, Keys.Right })
                    {
                        // faces[0] is written straight into the game's rubicPos before every key
                        // pair, so each pair runs with this face value.
                        game.faces[0] = face;
                        Cube[] before = game.rubic;

                        game.press(number);
                        game.press(arrow);

                        // Each turn must replace rubic with a new array.
                        Assert.NotSame(before, game.rubic);
                        for (int n = 1; n <= 27; n++)
                        {
                            // place gives the grid centre of index n, such as (-2, 2, -2) for n =
                            // 1 and (2, -2, 2) for n = 27. The small tolerance absorbs float error
                            // from rotating the vertices.
                            Assert.True(Vector3.Distance(TestGame.place(n), TestGame.center(game.rubic[n - 1])) < 0.001f,
                                $"face {face}, {number}, {arrow}: position {n}");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// "Left,Left" turns the cube twice and reaches Back.
        /// </summary>
        [Theory]
        [InlineData("", "Front")]
        [InlineData("Left", "Right")]
        [InlineData("Right", "Left")]
        [InlineData("Left,Left", "Back")]
        [InlineData("Up", "Bottom")]
        [InlineData("Down", "Top")]
        public void numberKeysPickThePieceAtTheirKeypadPlaceOnScreen(string turns, string face)
        {
            using (TestGame game = new TestGame())
            {
                game.scramble();
                game.turn(turns);
                Assert.Equal(face, game.face);

                BasicEffect effect = game.get<BasicEffect>("effect");
                // Index 0 stays unused, so screen[key] lines up with the key number.
                Vector3[] screen = new Vector3[10];
                for (int key = 1; key <= 9; key++)
                {
                    // The enum's NumPad values are consecutive, so NumPad0 + key gives NumPad1 to
                    // NumPad9.
                    game.press(Keys.NumPad0 + key);
                    Cube piece = game.rubic[game.selected - 1];
                    Assert.True(piece.isSelected());
                    // Project maps the piece centre through the effect's matrices to pixel
                    // coordinates, where Y grows downward.
                    screen[key] = game.GraphicsDevice.Viewport.Project(TestGame.center(piece),
                        effect.Projection, effect.View, effect.World);

                    // The same key again lets the piece go.
                    game.press(Keys.NumPad0 + key);
                    Assert.Equal(-1, game.selected);
                    Assert.False(piece.isSelected());
                }

                // On the keypad, key + 1 lies to the right of key, and key + 3 above it.
                for (int key = 1; key <= 9; key++)
                {
                    // key % 3 == 0 skips keys 3, 6 and 9, which have no right-hand neighbour.
                    Assert.True(key % 3 == 0 || screen[key].X < screen[key + 1].X, $"{face}: key {key} and {key + 1}");
                    // Keys 7 to 9 are skipped because they form the top row; for key 4,
                    // screen[4].Y must exceed screen[7].Y.
                    Assert.True(key > 6 || screen[key].Y > screen[key + 3].Y, $"{face}: key {key} and {key + 3}");
                }
            }
        }

        /// <summary>
        /// From Top or Bottom a sideways arrow leaves the face as it is, "Up,Down" and "Down,Up"
        /// come back to Front, and from Right both Up and Down keep Right.
        /// </summary>
        [Theory]
        [InlineData("Down,Left", "Top")]
        [InlineData("Down,Right", "Top")]
        [InlineData("Up,Left", "Bottom")]
        [InlineData("Up,Right", "Bottom")]
        [InlineData("Down,Up", "Front")]
        [InlineData("Up,Up", "Bottom")]
        [InlineData("Up,Down", "Front")]
        [InlineData("Down,Down", "Top")]
        [InlineData("Left,Up", "Right")]
        [InlineData("Left,Down", "Right")]
        public void wholeCubeTurnsOnlyWhereTheFaceShownAllowsThem(string turns, string face)
        {
            using (TestGame game = new TestGame())
            {
                game.scramble();

                game.turn(turns);

                Assert.Equal(face, game.face);
            }
        }
    }
}
