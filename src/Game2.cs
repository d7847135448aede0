/*
 * Runs an interactive 3×3×3 cube puzzle on MonoGame. Initialize builds 27 sub-cubes into the rubic
 * array and a six-entry rubicPos array whose first entry picks the face in front. Update drives a
 * small state machine and Draw renders every sub-cube with one shared world matrix plus a text
 * overlay. isReady gates input: a key press clears it and starts either a whole-cube turn or a
 * slice turn. A whole-cube turn steps rotX or rotY toward targetPosition by 0.01 per frame, and
 * rubicPos is permuted at once. A slice turn calls getAffectedCubes, which picks nine sub-cubes
 * and stores the post-turn slot order in rubicResult; Update then calls rotate on them for ten
 * frames and only afterwards swaps rubicResult into rubic and counts the move. Numpad keys 1–9
 * select a sub-cube through getSelectedRubicIndex, and while isScrambled is false every ready
 * frame first lets scrambleCube start another random slice turn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MonoGame_Test
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class Game2 : Game
    {
        /// <summary>
        /// Numpad key (1 to 9) whose press started the current selection step, or -1 when none.
        /// Update's not-ready branch sets isReady again only when it sees this same key released.
        /// Without that wait, a key held across frames would toggle the selection on and off every
        /// frame.
        /// </summary>
        protected int activeKey;
        /// <summary>
        /// Each cubeN field holds the same object that Initialize puts in rubic[N-1]. Draw reads
        /// these fields rather than the array, so each sub-cube is drawn once per pass however
        /// completed turns have reordered rubic.
        /// </summary>
        private Cube cube1;
        private Cube cube10;
        private Cube cube11;
        private Cube cube12;
        private Cube cube13;
        private Cube cube14;
        private Cube cube15;
        private Cube cube16;
        private Cube cube17;
        private Cube cube18;
        private Cube cube19;
        private Cube cube2;
        private Cube cube20;
        private Cube cube21;
        private Cube cube22;
        private Cube cube23;
        private Cube cube24;
        private Cube cube25;
        private Cube cube26;
        private Cube cube27;
        private Cube cube3;
        private Cube cube4;
        private Cube cube5;
        private Cube cube6;
        private Cube cube7;
        private Cube cube8;
        private Cube cube9;
        private SpriteFont detailFont;
        /// <summary>
        /// Shared BasicEffect whose World matrix carries the whole-cube orientation. Draw rebuilds
        /// its projection, view and world matrices every frame before applying the passes.
        /// </summary>
        private BasicEffect effect;
        private GraphicsDeviceManager graphics;
        /// <summary>
        /// Signed change added to rotY or rotX on each frame of a whole-cube turn: +0.01 for Right
        /// and Up, -0.01 for Left and Down. It must land exactly on targetPosition for the turn to
        /// end.
        /// </summary>
        protected float incrementValue;
        /// <summary>
        /// True when Update may read new input or start a scramble move. Every turn and every
        /// numpad selection clears it, and the matching completion path in Update's not-ready
        /// branch sets it again.
        /// </summary>
        private bool isReady;
        /// <summary>
        /// Becomes true once scrambleCube has used up nbScrambleMoves. Until then, each frame that
        /// finds isReady true starts another scramble move before reading input.
        /// </summary>
        private bool isScrambled;
        /// <summary>
        /// Count of completed slice turns, shown under "# Moves:". scrambleCube zeroes it when
        /// scrambling ends, because scramble turns finish through the same completion code that
        /// increments it.
        /// </summary>
        private int nbMoves;
        /// <summary>
        /// Scramble turns still to start. Initialize sets it to a value from 10 to 19 and
        /// scrambleCube counts it down.
        /// </summary>
        private int nbScrambleMoves;
        /// <summary>
        /// Translation applied last in the world matrix. Initialize sets it to z = 15, which with
        /// the camera at z = -15 puts the cube 30 units in front of the eye.
        /// </summary>
        private Vector3 position;
        /// <summary>
        /// Single Random instance. Initialize uses it for the scramble length and scrambleCube for
        /// each random turn.
        /// </summary>
        private Random rdm;
        /// <summary>
        /// Six face values, starting as 1 to 6. Whole-cube turns cycle four entries among
        /// themselves. Entry 0 alone decides the face label, the numpad-to-sub-cube mapping and
        /// which branch getAffectedCubes takes.
        /// </summary>
        protected int[] rubicPos;
        /// <summary>
        /// Slot order that rubic takes when the running slice turn completes. getAffectedCubes
        /// fills it from a reference copy of rubic before any animation; Update assigns it to rubic
        /// after the last step and then sets it to null.
        /// </summary>
        protected Cube[] rubicResult;
        /// <summary>
        /// The nine sub-cubes that getAffectedCubes returns for the current slice turn. Update
        /// calls rotate on each of them once per animation step, in array order.
        /// </summary>
        private Cube[] rotatingCubes;
        /// <summary>
        /// Code of the requested slice turn: 1 for Up, 2 for Right, 3 for Down and 4 for Left as
        /// set by the arrow keys, and -1 when idle. getAffectedCubes may overwrite it with 1, 3, 5
        /// or 6, and the animation then receives the overwritten value.
        /// </summary>
        private int rotationDirection;
        /// <summary>
        /// Animation counter for a slice turn: 0 when the turn starts, 1 to 10 while rotate is
        /// being called, and -1 when no slice turn runs. Update's not-ready branch treats -1 as
        /// "waiting for a numpad key release" rather than "animating".
        /// </summary>
        private int rotationStep;
        /// <summary>
        /// Whole-cube angles in radians, fed into the world matrix in Draw. Initialize tilts rotX
        /// and rotY by -0.3, and whole-cube turns move one of them by about 90 degrees, rounded to
        /// two decimals.
        /// </summary>
        private float rotX;
        private float rotY;
        private float rotZ;
        /// <summary>
        /// 1-based slot of the selected sub-cube, so rubic[rubicSelectedIndex - 1] is that cube, or
        /// -1 when nothing is selected. A value of 0 or more makes the arrow keys start slice turns
        /// instead of whole-cube turns.
        /// </summary>
        protected int rubicSelectedIndex;
        /// <summary>
        /// Which angle a running whole-cube turn moves: 0 for rotY and 1 for rotX. It is set to -1
        /// when the turn reaches targetPosition, so later not-ready frames leave both angles alone.
        /// </summary>
        protected int selectedAxis;
        /// <summary>
        /// Loaded sound played on arrow presses. It is separate from the updateSound instance made
        /// from it in LoadContent.
        /// </summary>
        private SoundEffect soundEffect;
        /// <summary>
        /// This is the one instance of the sound that Update keeps playing.
        /// </summary>
        private SoundEffectInstance updateSound;
        private SpriteBatch spriteBatch;
        /// <summary>
        /// Angle, rounded to two decimals, at which the running whole-cube turn stops. Update
        /// compares the stepped angle with it by exact equality, so the stepping must land on this
        /// value.
        /// </summary>
        protected float targetPosition;
        private SpriteFont titleFont;
        /// <summary>
        /// Current arrangement of the 27 sub-cubes by slot. Slot i can be read as 9a + 3b + c with
        /// a, b and c from 0 to 2, and each slice turn moves the nine slots that share one of a, b
        /// or c. Completed turns replace the whole array with rubicResult instead of editing it in
        /// place.
        /// </summary>
        private Cube[] rubic;

        /// <summary>
        /// Only the graphics device manager and content root are set up here. All game state is
        /// created in Initialize and LoadContent, which MonoGame calls after construction and
        /// before the first Update.
        /// </summary>
        public Game2()
        {
            graphics = new GraphicsDeviceManager(this);
            // Asset names such as "TitleFont" in LoadContent are resolved under this directory.
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Each frame starts from a target cleared to one colour, so nothing from the previous
            // frame shows through.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            // These three states are set every frame because SpriteBatch.Begin, used at the end of
            // each frame, switches blend, depth-stencil and rasterizer state. Without the reset,
            // later frames would draw the sub-cubes with SpriteBatch's settings, including no
            // depth testing.
            GraphicsDevice.BlendState = BlendState.Opaque;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            // CullNone draws triangles whatever their winding, so faces show no matter which order
            // Cube gives their vertices in.
            GraphicsDevice.RasterizerState = RasterizerState.CullNone;

            // Prepare Projection, View and World matrix
            effect.Projection = Matrix.CreatePerspectiveFieldOfView(
                MathHelper.ToRadians(45.0f),
                GraphicsDevice.Viewport.AspectRatio,
                0.001f,
                1000.0f
                );

            // The camera sits at z = -15 and aims at the point (0, 0, -1) that Vector3.Forward
            // gives. It therefore looks along +Z toward the cube, which is translated to z = 15.
            effect.View = Matrix.CreateLookAt(
                new Vector3(0, 0, -15.0f),
                Vector3.Forward,
                Vector3.Up
                );

            // XNA matrices multiply row vectors, so the factors apply left to right: rotY turns
            // the cube in its own frame first, then rotX, then rotZ, and the translation comes
            // last. Whole-cube turns change only rotY or rotX, so this order decides how a tilt
            // combines with an earlier spin.
            effect.World = Matrix.Identity *
                        Matrix.CreateRotationY(rotY) *
                        Matrix.CreateRotationX(rotX) *
                        Matrix.CreateRotationZ(rotZ) *
                        Matrix.CreateTranslation(position);

            // Colours come from the vertex data that Cube supplies, not from a texture or material
            // colour.
            effect.VertexColorEnabled = true;
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                // Apply pushes the effect's current World, View and Projection to the device. That
                // is why all three matrices are assigned before this loop.
                pass.Apply();

                // Draw sub-cubes
                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube1.getVPC(),
                    0,
                    cube1.getNbTriangles()
                );

                // All 27 draws share one world matrix. Any placement or turning of an individual
                // sub-cube within the whole can only come from the vertex array getVPC returns,
                // and getNbTriangles gives the triangle count of that array.
                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube2.getVPC(),
                    0,
                    cube2.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube3.getVPC(),
                    0,
                    cube3.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube4.getVPC(),
                    0,
                    cube4.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube5.getVPC(),
                    0,
                    cube5.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube6.getVPC(),
                    0,
                    cube6.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube7.getVPC(),
                    0,
                    cube7.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube8.getVPC(),
                    0,
                    cube8.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube9.getVPC(),
                    0,
                    cube9.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube10.getVPC(),
                    0,
                    cube10.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube11.getVPC(),
                    0,
                    cube11.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube12.getVPC(),
                    0,
                    cube12.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube13.getVPC(),
                    0,
                    cube13.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube14.getVPC(),
                    0,
                    cube14.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube15.getVPC(),
                    0,
                    cube15.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube16.getVPC(),
                    0,
                    cube16.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube17.getVPC(),
                    0,
                    cube17.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube18.getVPC(),
                    0,
                    cube18.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube19.getVPC(),
                    0,
                    cube19.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube20.getVPC(),
                    0,
                    cube20.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube21.getVPC(),
                    0,
                    cube21.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube22.getVPC(),
                    0,
                    cube22.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube23.getVPC(),
                    0,
                    cube23.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube24.getVPC(),
                    0,
                    cube24.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube25.getVPC(),
                    0,
                    cube25.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube26.getVPC(),
                    0,
                    cube26.getNbTriangles()
                );

                GraphicsDevice.DrawUserPrimitives(
                    PrimitiveType.TriangleList,
                    cube27.getVPC(),
                    0,
                    cube27.getNbTriangles()
                );
            }

            // The 2D overlay is drawn after the 3D pass so it sits on top. Deferred mode queues
            // the strings and submits them at End.
            spriteBatch.Begin(SpriteSortMode.Deferred);

            // UI
            spriteBatch.DrawString(
                titleFont,
                "Current Face:",
                new Vector2(15, 5),
                Color.AliceBlue
            );

            // The label follows rubicPos[0], which whole-cube turns change at key press. The label
            // therefore switches before the turn animation finishes.
            string txt = getCurrentFaceName();

            // Rough centring around x = 80, assuming about 8 pixels per character and using
            // integer division. "Front" has length 5, 5 / 2 = 2, so x = 80 - 16 = 64; "Bottom"
            // gives 80 - 24 = 56; an empty label stays at 80.
            spriteBatch.DrawString(
                detailFont,
                txt,
                new Vector2(80 - ((txt.Length / 2) * 8), 30),
                Color.DarkBlue
            );

            spriteBatch.DrawString(
                titleFont,
                "# Moves:",
                new Vector2(40, 70),
                Color.AliceBlue
            );

            // nbMoves counts completed slice turns only; whole-cube turns leave it unchanged.
            txt = nbMoves.ToString();

            // Same centring rule as the face label: "0" stays at x = 80 and "12" moves to 72.
            spriteBatch.DrawString(
                detailFont,
                txt,
                new Vector2(80 - ((txt.Length / 2) * 8), 95),
                Color.DarkBlue
            );

            spriteBatch.End();

            // Lets the base Game draw any registered drawable components after the scene and
            // overlay.
            base.Draw(gameTime);
        }

        /*
         * function generateRubicCopy() : 
         *      returns a copy of the current rubic state
         */
        protected Cube[] generateRubicCopy()
        {
            // Fresh array holding the same 27 Cube references. Only the slot order is independent:
            // getAffectedCubes can reassign slots in the copy while rubic keeps its order until
            // the turn completes. The objects themselves are shared, so anything changed on a
            // Cube, such as its selection, shows through both arrays.
            Cube[] result = new Cube[27];

            // Bounded by rubic.Length, which Initialize makes 27 to match the size of the new
            // array.
            for (int i = 0; i < rubic.Length; i++)
            {
                result[i] = rubic[i];
            }

            return result;
        }

        /*
         * function getAffectedCubes() :
         *      returns the array of cubes that must be rotated
         */
        protected Cube[] getAffectedCubes()
        {
            /*
             * axis value: 
             *  1 = X axis
             *  2 = Y axis
             *  3 = Z axis
             */
            int rotationAxis = 1;

            // Maps the arrow code to a turn axis: Up (1) and Down (3) use axis 1, Right (2) and
            // Left (4) use axis 2. Any other value falls to default and keeps axis 1.
            switch (rotationDirection)
            {
                case 1: // Up
                case 3:
                    // X Axis
                    rotationAxis = 1;
                    break;
                case 2: // Right
                case 4: // Left
                    // Y Axis
                    rotationAxis = 2;
                    break;
                default:
                    break;
            }

            // Nine slots filled by the branch below in a fixed order. If rubicSelectedIndex is not
            // in one of the three-value sets listed for the current face and axis, no case
            // matches: all nine entries stay null and rubicResult keeps its previous value.
            Cube[] result = new Cube[9];

            // Branches on the face value in rubicPos[0], then on the axis, then on which
            // three-value set holds the selection. Each matching case copies one slice of nine
            // slots into result and writes that slice's post-turn order into rubicResult. With
            // slot = 9a + 3b + c, every case uses an a-, b- or c-fixed slice.
            switch (rubicPos[0])
            {
                case 1:
                    if (rotationAxis == 1)
                    {
                        // Front
                        switch (rubicSelectedIndex)
                        {
                            // Face 1 with a vertical arrow uses the slots that share c with the
                            // selection. Selections 1, 4 and 7 are slots 0, 3 and 6, so all three
                            // pick the c = 0 slice: 0, 3, 6, 9, 12, 15, 18, 21 and 24.
                            case 1:
                            case 4:
                            case 7:
                                result[0] = rubic[0];
                                result[1] = rubic[3];
                                result[2] = rubic[6];
                                result[3] = rubic[9];
                                result[4] = rubic[12];
                                result[5] = rubic[15];
                                result[6] = rubic[18];
                                result[7] = rubic[21];
                                result[8] = rubic[24];

                                // Copying first keeps the 18 slots outside this slice on their
                                // current sub-cubes; the nine assignments below then permute only
                                // the slice. Every right-hand side reads rubic, never rubicResult,
                                // so no assignment depends on another one's result.
                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[0] = rotationDirection == 1 ? rubic[6] : rubic[18];
                                // Worked for Up (code 1): corners cycle 0←6←24←18←0 and edges
                                // 3←15←21←9←3, meaning slot 0 receives slot 6's cube, and so on.
                                // That is a quarter turn of the 3×3 slice. Any other code makes
                                // each ternary take the inverse cycle.
                                rubicResult[3] = rotationDirection == 1 ? rubic[15] : rubic[9];
                                rubicResult[6] = rotationDirection == 1 ? rubic[24] : rubic[0];
                                // Column middle
                                rubicResult[9] = rotationDirection == 1 ? rubic[3] : rubic[21];
                                // The centre of the slice maps to itself for both directions. The
                                // sub-cube in slot 12 keeps its slot and only moves with the
                                // animation.
                                rubicResult[12] = rotationDirection == 1 ? rubic[12] : rubic[12];
                                rubicResult[15] = rotationDirection == 1 ? rubic[21] : rubic[3];
                                // Column left
                                rubicResult[18] = rotationDirection == 1 ? rubic[0] : rubic[24];
                                rubicResult[21] = rotationDirection == 1 ? rubic[9] : rubic[15];
                                rubicResult[24] = rotationDirection == 1 ? rubic[18] : rubic[6];
                                break;
                            case 2:
                            case 5:
                            case 8:
                                result[0] = rubic[1];
                                result[1] = rubic[4];
                                result[2] = rubic[7];
                                result[3] = rubic[10];
                                result[4] = rubic[13];
                                result[5] = rubic[16];
                                result[6] = rubic[19];
                                result[7] = rubic[22];
                                result[8] = rubic[25];

                                // Same pattern shifted one slot along, on the c = 1 slice picked
                                // by selections 2, 5 and 8; the centre slot 13 stays put.
                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[1] = rotationDirection == 1 ? rubic[7] : rubic[19];
                                rubicResult[4] = rotationDirection == 1 ? rubic[16] : rubic[10];
                                rubicResult[7] = rotationDirection == 1 ? rubic[25] : rubic[1];
                                // Column middle
                                rubicResult[10] = rotationDirection == 1 ? rubic[4] : rubic[22];
                                rubicResult[13] = rotationDirection == 1 ? rubic[13] : rubic[13];
                                rubicResult[16] = rotationDirection == 1 ? rubic[22] : rubic[4];
                                // Column left
                                rubicResult[19] = rotationDirection == 1 ? rubic[1] : rubic[25];
                                rubicResult[22] = rotationDirection == 1 ? rubic[10] : rubic[16];
                                rubicResult[25] = rotationDirection == 1 ? rubic[19] : rubic[7];

                                break;
                            case 3:
                            case 6:
                            case 9:
                                result[0] = rubic[2];
                                result[1] = rubic[5];
                                result[2] = rubic[8];
                                result[3] = rubic[11];
                                result[4] = rubic[14];
                                result[5] = rubic[17];
                                result[6] = rubic[20];
                                result[7] = rubic[23];
                                result[8] = rubic[26];

                                // Same pattern on the c = 2 slice picked by selections 3, 6 and 9,
                                // with slot 14 as the fixed centre.
                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[2] = rotationDirection == 1 ? rubic[8] : rubic[20];
                                rubicResult[5] = rotationDirection == 1 ? rubic[17] : rubic[11];
                                rubicResult[8] = rotationDirection == 1 ? rubic[26] : rubic[2];
                                // Column middle
                                rubicResult[11] = rotationDirection == 1 ? rubic[5] : rubic[23];
                                rubicResult[14] = rotationDirection == 1 ? rubic[14] : rubic[14];
                                rubicResult[17] = rotationDirection == 1 ? rubic[23] : rubic[5];
                                // Column left
                                rubicResult[20] = rotationDirection == 1 ? rubic[2] : rubic[26];
                                rubicResult[23] = rotationDirection == 1 ? rubic[11] : rubic[17];
                                rubicResult[26] = rotationDirection == 1 ? rubic[20] : rubic[8];
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Right
                        switch (rubicSelectedIndex)
                        {
                            // Face 1 with a horizontal arrow uses the slots that share b with the
                            // selection. Selections 1 to 3 give slots 0, 1, 2, 9, 10, 11, 18, 19
                            // and 20, the b = 0 slice.
                            case 1:
                            case 2:
                            case 3:
                                result[0] = rubic[0];
                                result[1] = rubic[1];
                                result[2] = rubic[2];
                                result[3] = rubic[9];
                                result[4] = rubic[10];
                                result[5] = rubic[11];
                                result[6] = rubic[18];
                                result[7] = rubic[19];
                                result[8] = rubic[20];

                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[0] = rotationDirection == 2 ? rubic[2] : rubic[18];
                                // For Right (code 2): corners cycle 0←2←20←18←0 and edges
                                // 1←11←19←9←1, with slot 10 fixed. Any other code, including
                                // Left's 4, takes the inverse cycle.
                                rubicResult[1] = rotationDirection == 2 ? rubic[11] : rubic[9];
                                rubicResult[2] = rotationDirection == 2 ? rubic[20] : rubic[0];
                                // Row Middle
                                rubicResult[9] = rotationDirection == 2 ? rubic[1] : rubic[19];
                                rubicResult[10] = rotationDirection == 2 ? rubic[10] : rubic[10];
                                rubicResult[11] = rotationDirection == 2 ? rubic[19] : rubic[1];
                                // Row Bottom
                                rubicResult[18] = rotationDirection == 2 ? rubic[0] : rubic[20];
                                rubicResult[19] = rotationDirection == 2 ? rubic[9] : rubic[11];
                                rubicResult[20] = rotationDirection == 2 ? rubic[18] : rubic[2];
                                break;
                            case 4:
                            case 5:
                            case 6:
                                result[0] = rubic[3];
                                result[1] = rubic[4];
                                result[2] = rubic[5];
                                result[3] = rubic[12];
                                result[4] = rubic[13];
                                result[5] = rubic[14];
                                result[6] = rubic[21];
                                result[7] = rubic[22];
                                result[8] = rubic[23];

                                // The b = 1 slice for selections 4 to 6, with centre slot 13; the
                                // same ternary rule picks Right's cycle or its inverse.
                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[3] = rotationDirection == 2 ? rubic[5] : rubic[21];
                                rubicResult[4] = rotationDirection == 2 ? rubic[14] : rubic[12];
                                rubicResult[5] = rotationDirection == 2 ? rubic[23] : rubic[3];
                                // Row Middle
                                rubicResult[12] = rotationDirection == 2 ? rubic[4] : rubic[22];
                                rubicResult[13] = rotationDirection == 2 ? rubic[13] : rubic[13];
                                rubicResult[14] = rotationDirection == 2 ? rubic[22] : rubic[4];
                                // Row Bottom
                                rubicResult[21] = rotationDirection == 2 ? rubic[3] : rubic[23];
                                rubicResult[22] = rotationDirection == 2 ? rubic[12] : rubic[14];
                                rubicResult[23] = rotationDirection == 2 ? rubic[21] : rubic[5];
                                break;
                            case 7:
                            case 8:
                            case 9:
                                result[0] = rubic[6];
                                result[1] = rubic[7];
                                result[2] = rubic[8];
                                result[3] = rubic[15];
                                result[4] = rubic[16];
                                result[5] = rubic[17];
                                result[6] = rubic[24];
                                result[7] = rubic[25];
                                result[8] = rubic[26];

                                // The b = 2 slice for selections 7 to 9, with centre slot 16.
                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[6] = rotationDirection == 2 ? rubic[8] : rubic[24];
                                rubicResult[7] = rotationDirection == 2 ? rubic[17] : rubic[15];
                                rubicResult[8] = rotationDirection == 2 ? rubic[26] : rubic[6];
                                // Row Middle
                                rubicResult[15] = rotationDirection == 2 ? rubic[7] : rubic[25];
                                rubicResult[16] = rotationDirection == 2 ? rubic[16] : rubic[16];
                                rubicResult[17] = rotationDirection == 2 ? rubic[25] : rubic[7];
                                // Row Bottom
                                rubicResult[24] = rotationDirection == 2 ? rubic[6] : rubic[26];
                                rubicResult[25] = rotationDirection == 2 ? rubic[15] : rubic[17];
                                rubicResult[26] = rotationDirection == 2 ? rubic[24] : rubic[8];
                                break;
                            default:
                                break;
                        }
                    }

                    break;
                case 2:
                    if (rotationAxis == 1)
                    {
                        // Back
                        switch (rubicSelectedIndex)
                        {
                            // Face 2 with a vertical arrow uses the same c-slices as face 1, but
                            // each code writes the inverse cycle. For Up, the corners go
                            // 0←18←24←6←0, which is exactly face 1's Down cycle on this slice.
                            case 19:
                            case 22:
                            case 25:
                                result[0] = rubic[18];
                                result[1] = rubic[21];
                                result[2] = rubic[24];
                                result[3] = rubic[9];
                                result[4] = rubic[12];
                                result[5] = rubic[15];
                                result[6] = rubic[0];
                                result[7] = rubic[3];
                                result[8] = rubic[6];

                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[18] = rotationDirection == 1 ? rubic[24] : rubic[0];
                                rubicResult[21] = rotationDirection == 1 ? rubic[15] : rubic[9];
                                rubicResult[24] = rotationDirection == 1 ? rubic[6] : rubic[18];
                                // Column middle
                                rubicResult[9] = rotationDirection == 1 ? rubic[21] : rubic[3];
                                rubicResult[12] = rotationDirection == 1 ? rubic[12] : rubic[12];
                                rubicResult[15] = rotationDirection == 1 ? rubic[3] : rubic[21];
                                // Column left
                                rubicResult[0] = rotationDirection == 1 ? rubic[18] : rubic[6];
                                rubicResult[3] = rotationDirection == 1 ? rubic[9] : rubic[15];
                                rubicResult[6] = rotationDirection == 1 ? rubic[0] : rubic[24];

                                // The flip runs after the ternaries, so they still read the
                                // arrow's own code. rotate then receives 3 after Up and 1
                                // otherwise, the same code a face-1 turn producing this cycle
                                // passes.
                                rotationDirection = rotationDirection == 1 ? 3 : 1; // inversing rotation for correct display
                                break;
                            case 20:
                            case 23:
                            case 26:
                                result[0] = rubic[19];
                                result[1] = rubic[22];
                                result[2] = rubic[25];
                                result[3] = rubic[10];
                                result[4] = rubic[13];
                                result[5] = rubic[16];
                                result[6] = rubic[1];
                                result[7] = rubic[4];
                                result[8] = rubic[7];

                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[19] = rotationDirection == 1 ? rubic[25] : rubic[1];
                                rubicResult[22] = rotationDirection == 1 ? rubic[16] : rubic[10];
                                rubicResult[25] = rotationDirection == 1 ? rubic[7] : rubic[19];
                                // Column middle
                                rubicResult[10] = rotationDirection == 1 ? rubic[22] : rubic[4];
                                rubicResult[13] = rotationDirection == 1 ? rubic[13] : rubic[13];
                                rubicResult[16] = rotationDirection == 1 ? rubic[4] : rubic[22];
                                // Column left
                                rubicResult[1] = rotationDirection == 1 ? rubic[19] : rubic[7];
                                rubicResult[4] = rotationDirection == 1 ? rubic[10] : rubic[16];
                                rubicResult[7] = rotationDirection == 1 ? rubic[1] : rubic[25];

                                // Same flip as the c = 0 case, applied after this slice's
                                // assignments.
                                rotationDirection = rotationDirection == 1 ? 3 : 1; // inversing rotation for correct display
                                break;
                            case 21:
                            case 24:
                            case 27:
                                result[0] = rubic[20];
                                result[1] = rubic[23];
                                result[2] = rubic[26];
                                result[3] = rubic[11];
                                result[4] = rubic[14];
                                result[5] = rubic[17];
                                result[6] = rubic[2];
                                result[7] = rubic[5];
                                result[8] = rubic[8];

                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[20] = rotationDirection == 1 ? rubic[26] : rubic[2];
                                rubicResult[23] = rotationDirection == 1 ? rubic[17] : rubic[11];
                                rubicResult[26] = rotationDirection == 1 ? rubic[8] : rubic[20];
                                // Column middle
                                rubicResult[11] = rotationDirection == 1 ? rubic[23] : rubic[5];
                                rubicResult[14] = rotationDirection == 1 ? rubic[14] : rubic[14];
                                rubicResult[17] = rotationDirection == 1 ? rubic[5] : rubic[23];
                                // Column left
                                rubicResult[2] = rotationDirection == 1 ? rubic[20] : rubic[8];
                                rubicResult[5] = rotationDirection == 1 ? rubic[11] : rubic[17];
                                rubicResult[8] = rotationDirection == 1 ? rubic[2] : rubic[26];

                                rotationDirection = rotationDirection == 1 ? 3 : 1; // inversing rotation for correct display
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Left
                        switch (rubicSelectedIndex)
                        {
                            // Face 2 with a horizontal arrow uses the b-slices. For each code it
                            // gives the same cycles as face 1 (Right: 0←2←20←18←0), and
                            // rotationDirection is left unchanged.
                            case 19:
                            case 20:
                            case 21:
                                result[0] = rubic[18];
                                result[1] = rubic[19];
                                result[2] = rubic[20];
                                result[3] = rubic[9];
                                result[4] = rubic[10];
                                result[5] = rubic[11];
                                result[6] = rubic[0];
                                result[7] = rubic[1];
                                result[8] = rubic[2];

                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[18] = rotationDirection == 2 ? rubic[0] : rubic[20];
                                rubicResult[19] = rotationDirection == 2 ? rubic[9] : rubic[11];
                                rubicResult[20] = rotationDirection == 2 ? rubic[18] : rubic[2];
                                // Row Middle
                                rubicResult[9] = rotationDirection == 2 ? rubic[1] : rubic[19];
                                rubicResult[10] = rotationDirection == 2 ? rubic[10] : rubic[10];
                                rubicResult[11] = rotationDirection == 2 ? rubic[19] : rubic[1];
                                // Row Bottom
                                rubicResult[0] = rotationDirection == 2 ? rubic[2] : rubic[18];
                                rubicResult[1] = rotationDirection == 2 ? rubic[11] : rubic[9];
                                rubicResult[2] = rotationDirection == 2 ? rubic[20] : rubic[0];
                                break;
                            case 22:
                            case 23:
                            case 24:
                                result[0] = rubic[21];
                                result[1] = rubic[22];
                                result[2] = rubic[23];
                                result[3] = rubic[12];
                                result[4] = rubic[13];
                                result[5] = rubic[14];
                                result[6] = rubic[3];
                                result[7] = rubic[4];
                                result[8] = rubic[5];

                                // The b = 1 slice for selections 22 to 24, with centre slot 13
                                // fixed.
                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[21] = rotationDirection == 2 ? rubic[3] : rubic[23];
                                rubicResult[22] = rotationDirection == 2 ? rubic[12] : rubic[14];
                                rubicResult[23] = rotationDirection == 2 ? rubic[21] : rubic[5];
                                // Row Middle
                                rubicResult[12] = rotationDirection == 2 ? rubic[4] : rubic[22];
                                rubicResult[13] = rotationDirection == 2 ? rubic[13] : rubic[13];
                                rubicResult[14] = rotationDirection == 2 ? rubic[22] : rubic[4];
                                // Row Bottom
                                rubicResult[3] = rotationDirection == 2 ? rubic[5] : rubic[21];
                                rubicResult[4] = rotationDirection == 2 ? rubic[14] : rubic[12];
                                rubicResult[5] = rotationDirection == 2 ? rubic[23] : rubic[3];
                                break;
                            case 25:
                            case 26:
                            case 27:
                                result[0] = rubic[24];
                                result[1] = rubic[25];
                                result[2] = rubic[26];
                                result[3] = rubic[15];
                                result[4] = rubic[16];
                                result[5] = rubic[17];
                                result[6] = rubic[6];
                                result[7] = rubic[7];
                                result[8] = rubic[8];

                                // The b = 2 slice for selections 25 to 27, with centre slot 16
                                // fixed.
                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[24] = rotationDirection == 2 ? rubic[6] : rubic[26];
                                rubicResult[25] = rotationDirection == 2 ? rubic[15] : rubic[17];
                                rubicResult[26] = rotationDirection == 2 ? rubic[24] : rubic[8];
                                // Row Middle
                                rubicResult[15] = rotationDirection == 2 ? rubic[7] : rubic[25];
                                rubicResult[16] = rotationDirection == 2 ? rubic[16] : rubic[16];
                                rubicResult[17] = rotationDirection == 2 ? rubic[25] : rubic[7];
                                // Row Bottom
                                rubicResult[6] = rotationDirection == 2 ? rubic[8] : rubic[24];
                                rubicResult[7] = rotationDirection == 2 ? rubic[17] : rubic[15];
                                rubicResult[8] = rotationDirection == 2 ? rubic[26] : rubic[6];
                                break;
                            default:
                                break;
                        }
                    }

                    break;
                case 3:
                    if (rotationAxis == 1)
                    {
                        // Bottom
                        switch (rubicSelectedIndex)
                        {
                            // Face 3 with a vertical arrow: selections 7, 16 and 25 are slots 6,
                            // 15 and 24, all with c = 0. That is the same slice, and for each code
                            // the same cycle, as face 1 with selection 1, 4 or 7; no direction
                            // rewrite follows.
                            case 7:
                            case 16:
                            case 25:
                                result[0] = rubic[6];
                                result[1] = rubic[15];
                                result[2] = rubic[24];
                                result[3] = rubic[3];
                                result[4] = rubic[12];
                                result[5] = rubic[21];
                                result[6] = rubic[0];
                                result[7] = rubic[9];
                                result[8] = rubic[18];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[6] = rotationDirection == 1 ? rubic[24] : rubic[0];
                                rubicResult[15] = rotationDirection == 1 ? rubic[21] : rubic[3];
                                rubicResult[24] = rotationDirection == 1 ? rubic[18] : rubic[6];
                                // Row middle
                                rubicResult[3] = rotationDirection == 1 ? rubic[15] : rubic[9];
                                rubicResult[12] = rotationDirection == 1 ? rubic[12] : rubic[12];
                                rubicResult[21] = rotationDirection == 1 ? rubic[9] : rubic[15];
                                // Row back
                                rubicResult[0] = rotationDirection == 1 ? rubic[6] : rubic[18];
                                rubicResult[9] = rotationDirection == 1 ? rubic[3] : rubic[21];
                                rubicResult[18] = rotationDirection == 1 ? rubic[0] : rubic[24];
                                break;
                            case 8:
                            case 17:
                            case 26:
                                result[0] = rubic[7];
                                result[1] = rubic[16];
                                result[2] = rubic[25];
                                result[3] = rubic[4];
                                result[4] = rubic[13];
                                result[5] = rubic[22];
                                result[6] = rubic[1];
                                result[7] = rubic[10];
                                result[8] = rubic[19];

                                // Same assignments as face 1's c = 1 case: for Up, slot 7 receives
                                // slot 25's cube and slot 1 receives slot 7's.
                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[7] = rotationDirection == 1 ? rubic[25] : rubic[1];
                                rubicResult[16] = rotationDirection == 1 ? rubic[22] : rubic[4];
                                rubicResult[25] = rotationDirection == 1 ? rubic[19] : rubic[7];
                                // Row middle
                                rubicResult[4] = rotationDirection == 1 ? rubic[16] : rubic[10];
                                rubicResult[13] = rotationDirection == 1 ? rubic[13] : rubic[13];
                                rubicResult[22] = rotationDirection == 1 ? rubic[10] : rubic[16];
                                // Row back
                                rubicResult[1] = rotationDirection == 1 ? rubic[7] : rubic[19];
                                rubicResult[10] = rotationDirection == 1 ? rubic[4] : rubic[22];
                                rubicResult[19] = rotationDirection == 1 ? rubic[1] : rubic[25];
                                break;
                            case 9:
                            case 18:
                            case 27:
                                result[0] = rubic[8];
                                result[1] = rubic[17];
                                result[2] = rubic[26];
                                result[3] = rubic[5];
                                result[4] = rubic[14];
                                result[5] = rubic[23];
                                result[6] = rubic[2];
                                result[7] = rubic[11];
                                result[8] = rubic[20];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[8] = rotationDirection == 1 ? rubic[26] : rubic[2];
                                rubicResult[17] = rotationDirection == 1 ? rubic[23] : rubic[5];
                                rubicResult[26] = rotationDirection == 1 ? rubic[20] : rubic[8];
                                // Row middle
                                rubicResult[5] = rotationDirection == 1 ? rubic[17] : rubic[11];
                                rubicResult[14] = rotationDirection == 1 ? rubic[14] : rubic[14];
                                rubicResult[23] = rotationDirection == 1 ? rubic[11] : rubic[17];
                                // Row back
                                rubicResult[2] = rotationDirection == 1 ? rubic[8] : rubic[20];
                                rubicResult[11] = rotationDirection == 1 ? rubic[5] : rubic[23];
                                rubicResult[20] = rotationDirection == 1 ? rubic[2] : rubic[26];
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Top
                        switch (rubicSelectedIndex)
                        {
                            // Face 3 with a horizontal arrow uses the a-slice holding the
                            // selection: 7 to 9 give slots 0 to 8, 16 to 18 give 9 to 17, and 25
                            // to 27 give 18 to 26. No face-1 or face-2 turn moves these slices.
                            case 7:
                            case 8:
                            case 9:
                                result[0] = rubic[6];
                                result[1] = rubic[7];
                                result[2] = rubic[8];
                                result[3] = rubic[3];
                                result[4] = rubic[4];
                                result[5] = rubic[5];
                                result[6] = rubic[0];
                                result[7] = rubic[1];
                                result[8] = rubic[2];

                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[6] = rotationDirection == 2 ? rubic[8] : rubic[0];
                                // For Right: corners 6←8←2←0←6 and edges 7←5←1←3←7, with the
                                // centre slot 4 fixed; any other code takes the inverse.
                                rubicResult[7] = rotationDirection == 2 ? rubic[5] : rubic[3];
                                rubicResult[8] = rotationDirection == 2 ? rubic[2] : rubic[6];
                                // Row Middle
                                rubicResult[3] = rotationDirection == 2 ? rubic[7] : rubic[1];
                                rubicResult[4] = rotationDirection == 2 ? rubic[4] : rubic[4];
                                rubicResult[5] = rotationDirection == 2 ? rubic[1] : rubic[7];
                                // Row Bottom
                                rubicResult[0] = rotationDirection == 2 ? rubic[6] : rubic[2];
                                rubicResult[1] = rotationDirection == 2 ? rubic[3] : rubic[5];
                                rubicResult[2] = rotationDirection == 2 ? rubic[0] : rubic[8];

                                // After the ternaries, rotate is handed a code outside the arrow
                                // range: 5 after Right and 6 otherwise. Face 4's horizontal branch
                                // produces the inverse cycles and uses the opposite pair.
                                rotationDirection = rotationDirection == 2 ? 5 : 6;
                                break;
                            case 16:
                            case 17:
                            case 18:
                                result[0] = rubic[15];
                                result[1] = rubic[16];
                                result[2] = rubic[17];
                                result[3] = rubic[12];
                                result[4] = rubic[13];
                                result[5] = rubic[14];
                                result[6] = rubic[9];
                                result[7] = rubic[10];
                                result[8] = rubic[11];

                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[15] = rotationDirection == 2 ? rubic[17] : rubic[9];
                                rubicResult[16] = rotationDirection == 2 ? rubic[14] : rubic[12];
                                rubicResult[17] = rotationDirection == 2 ? rubic[11] : rubic[15];
                                // Row Middle
                                rubicResult[12] = rotationDirection == 2 ? rubic[16] : rubic[10];
                                rubicResult[13] = rotationDirection == 2 ? rubic[13] : rubic[13];
                                rubicResult[14] = rotationDirection == 2 ? rubic[10] : rubic[16];
                                // Row Bottom
                                rubicResult[9] = rotationDirection == 2 ? rubic[15] : rubic[11];
                                rubicResult[10] = rotationDirection == 2 ? rubic[12] : rubic[14];
                                rubicResult[11] = rotationDirection == 2 ? rubic[9] : rubic[17];

                                // Same 5-or-6 rewrite for the middle a-slice, again after its
                                // assignments.
                                rotationDirection = rotationDirection == 2 ? 5 : 6;
                                break;
                            case 25:
                            case 26:
                            case 27:
                                result[0] = rubic[24];
                                result[1] = rubic[25];
                                result[2] = rubic[26];
                                result[3] = rubic[21];
                                result[4] = rubic[22];
                                result[5] = rubic[23];
                                result[6] = rubic[18];
                                result[7] = rubic[19];
                                result[8] = rubic[20];

                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[24] = rotationDirection == 2 ? rubic[26] : rubic[18];
                                rubicResult[25] = rotationDirection == 2 ? rubic[23] : rubic[21];
                                rubicResult[26] = rotationDirection == 2 ? rubic[20] : rubic[24];
                                // Row Middle
                                rubicResult[21] = rotationDirection == 2 ? rubic[25] : rubic[19];
                                rubicResult[22] = rotationDirection == 2 ? rubic[22] : rubic[22];
                                rubicResult[23] = rotationDirection == 2 ? rubic[19] : rubic[25];
                                // Row Bottom
                                rubicResult[18] = rotationDirection == 2 ? rubic[24] : rubic[20];
                                rubicResult[19] = rotationDirection == 2 ? rubic[21] : rubic[23];
                                rubicResult[20] = rotationDirection == 2 ? rubic[18] : rubic[26];

                                rotationDirection = rotationDirection == 2 ? 5 : 6;
                                break;
                            default:
                                break;
                        }
                    }

                    break;
                case 4:
                    if (rotationAxis == 1)
                    {
                        // Top
                        switch (rubicSelectedIndex)
                        {
                            // Face 4 with a vertical arrow: selection sets 1, 10, 19 / 2, 11, 20 /
                            // 3, 12, 21 lead to the c = 0, 1 and 2 slices. The assignments match
                            // face 3's branch for the same slice line for line.
                            case 1:
                            case 10:
                            case 19:
                                result[0] = rubic[6];
                                result[1] = rubic[15];
                                result[2] = rubic[24];
                                result[3] = rubic[3];
                                result[4] = rubic[12];
                                result[5] = rubic[21];
                                result[6] = rubic[0];
                                result[7] = rubic[9];
                                result[8] = rubic[18];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[6] = rotationDirection == 1 ? rubic[24] : rubic[0];
                                rubicResult[15] = rotationDirection == 1 ? rubic[21] : rubic[3];
                                rubicResult[24] = rotationDirection == 1 ? rubic[18] : rubic[6];
                                // Row middle
                                rubicResult[3] = rotationDirection == 1 ? rubic[15] : rubic[9];
                                rubicResult[12] = rotationDirection == 1 ? rubic[12] : rubic[12];
                                rubicResult[21] = rotationDirection == 1 ? rubic[9] : rubic[15];
                                // Row back
                                rubicResult[0] = rotationDirection == 1 ? rubic[6] : rubic[18];
                                rubicResult[9] = rotationDirection == 1 ? rubic[3] : rubic[21];
                                rubicResult[18] = rotationDirection == 1 ? rubic[0] : rubic[24];
                                break;
                            case 2:
                            case 11:
                            case 20:
                                result[0] = rubic[7];
                                result[1] = rubic[16];
                                result[2] = rubic[25];
                                result[3] = rubic[4];
                                result[4] = rubic[13];
                                result[5] = rubic[22];
                                result[6] = rubic[1];
                                result[7] = rubic[10];
                                result[8] = rubic[19];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[7] = rotationDirection == 1 ? rubic[25] : rubic[1];
                                rubicResult[16] = rotationDirection == 1 ? rubic[22] : rubic[4];
                                rubicResult[25] = rotationDirection == 1 ? rubic[19] : rubic[7];
                                // Row middle
                                rubicResult[4] = rotationDirection == 1 ? rubic[16] : rubic[10];
                                rubicResult[13] = rotationDirection == 1 ? rubic[13] : rubic[13];
                                rubicResult[22] = rotationDirection == 1 ? rubic[10] : rubic[16];
                                // Row back
                                rubicResult[1] = rotationDirection == 1 ? rubic[7] : rubic[19];
                                rubicResult[10] = rotationDirection == 1 ? rubic[4] : rubic[22];
                                rubicResult[19] = rotationDirection == 1 ? rubic[1] : rubic[25];
                                break;
                            case 3:
                            case 12:
                            case 21:
                                result[0] = rubic[8];
                                result[1] = rubic[17];
                                result[2] = rubic[26];
                                result[3] = rubic[5];
                                result[4] = rubic[14];
                                result[5] = rubic[23];
                                result[6] = rubic[2];
                                result[7] = rubic[11];
                                result[8] = rubic[20];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[8] = rotationDirection == 1 ? rubic[26] : rubic[2];
                                rubicResult[17] = rotationDirection == 1 ? rubic[23] : rubic[5];
                                rubicResult[26] = rotationDirection == 1 ? rubic[20] : rubic[8];
                                // Row middle
                                rubicResult[5] = rotationDirection == 1 ? rubic[17] : rubic[11];
                                rubicResult[14] = rotationDirection == 1 ? rubic[14] : rubic[14];
                                rubicResult[23] = rotationDirection == 1 ? rubic[11] : rubic[17];
                                // Row back
                                rubicResult[2] = rotationDirection == 1 ? rubic[8] : rubic[20];
                                rubicResult[11] = rotationDirection == 1 ? rubic[5] : rubic[23];
                                rubicResult[20] = rotationDirection == 1 ? rubic[2] : rubic[26];
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Face 4 with a horizontal arrow uses the a-slices again (19 to 21 give
                        // slots 18 to 26, 10 to 12 give 9 to 17, 1 to 3 give 0 to 8). Each code
                        // gives the inverse of face 3's cycle: for Right, 18←20←26←24←18 here,
                        // against 24←26←20←18←24 there.
                        switch (rubicSelectedIndex)
                        {
                            case 19:
                            case 20:
                            case 21:
                                result[0] = rubic[18];
                                result[1] = rubic[19];
                                result[2] = rubic[20];
                                result[3] = rubic[21];
                                result[4] = rubic[22];
                                result[5] = rubic[23];
                                result[6] = rubic[24];
                                result[7] = rubic[25];
                                result[8] = rubic[26];

                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[18] = rotationDirection == 2 ? rubic[20] : rubic[24];
                                rubicResult[19] = rotationDirection == 2 ? rubic[23] : rubic[21];
                                rubicResult[20] = rotationDirection == 2 ? rubic[26] : rubic[18];
                                // Row Middle
                                rubicResult[21] = rotationDirection == 2 ? rubic[19] : rubic[25];
                                rubicResult[22] = rotationDirection == 2 ? rubic[22] : rubic[22];
                                rubicResult[23] = rotationDirection == 2 ? rubic[25] : rubic[19];
                                // Row Bottom
                                rubicResult[24] = rotationDirection == 2 ? rubic[18] : rubic[26];
                                rubicResult[25] = rotationDirection == 2 ? rubic[21] : rubic[23];
                                rubicResult[26] = rotationDirection == 2 ? rubic[24] : rubic[20];

                                // The opposite pair to face 3, 6 after Right and 5 otherwise,
                                // matches the inverted cycle. A face-4 Left and a face-3 Right
                                // thus move the same slots the same way and both pass 5.
                                rotationDirection = rotationDirection == 2 ? 6 : 5;
                                break;
                            case 10:
                            case 11:
                            case 12:
                                result[0] = rubic[9];
                                result[1] = rubic[10];
                                result[2] = rubic[11];
                                result[3] = rubic[12];
                                result[4] = rubic[13];
                                result[5] = rubic[14];
                                result[6] = rubic[15];
                                result[7] = rubic[16];
                                result[8] = rubic[17];

                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[9] = rotationDirection == 2 ? rubic[11] : rubic[15];
                                rubicResult[10] = rotationDirection == 2 ? rubic[14] : rubic[12];
                                rubicResult[11] = rotationDirection == 2 ? rubic[17] : rubic[9];
                                // Row Middle
                                rubicResult[12] = rotationDirection == 2 ? rubic[10] : rubic[16];
                                rubicResult[13] = rotationDirection == 2 ? rubic[13] : rubic[13];
                                rubicResult[14] = rotationDirection == 2 ? rubic[16] : rubic[10];
                                // Row Bottom
                                rubicResult[15] = rotationDirection == 2 ? rubic[9] : rubic[17];
                                rubicResult[16] = rotationDirection == 2 ? rubic[12] : rubic[14];
                                rubicResult[17] = rotationDirection == 2 ? rubic[15] : rubic[11];

                                rotationDirection = rotationDirection == 2 ? 6 : 5;
                                break;
                            case 1:
                            case 2:
                            case 3:
                                result[0] = rubic[0];
                                result[1] = rubic[1];
                                result[2] = rubic[2];
                                result[3] = rubic[3];
                                result[4] = rubic[4];
                                result[5] = rubic[5];
                                result[6] = rubic[6];
                                result[7] = rubic[7];
                                result[8] = rubic[8];

                                rubicResult = generateRubicCopy();
                                // Row Top
                                rubicResult[0] = rotationDirection == 2 ? rubic[2] : rubic[6];
                                rubicResult[1] = rotationDirection == 2 ? rubic[5] : rubic[3];
                                rubicResult[2] = rotationDirection == 2 ? rubic[8] : rubic[0];
                                // Row Middle
                                rubicResult[3] = rotationDirection == 2 ? rubic[1] : rubic[7];
                                rubicResult[4] = rotationDirection == 2 ? rubic[4] : rubic[4];
                                rubicResult[5] = rotationDirection == 2 ? rubic[7] : rubic[1];
                                // Row Bottom
                                rubicResult[6] = rotationDirection == 2 ? rubic[0] : rubic[8];
                                rubicResult[7] = rotationDirection == 2 ? rubic[3] : rubic[5];
                                rubicResult[8] = rotationDirection == 2 ? rubic[6] : rubic[2];

                                rotationDirection = rotationDirection == 2 ? 6 : 5;
                                break;
                            default:
                                break;
                        }
                    }

                    break;
                case 5:
                    if (rotationAxis == 1)
                    {
                        // Bottom
                        switch (rubicSelectedIndex)
                        {
                            // Face 5 with a vertical arrow uses a-slices: 3, 6, 9 give slots 0 to
                            // 8, 12, 15, 18 give 9 to 17, and 21, 24, 27 give 18 to 26. For Up the
                            // corners go 2←8←6←0←2, the inverse of face 3's Right cycle on the
                            // same slice.
                            case 3:
                            case 6:
                            case 9:
                                result[0] = rubic[2];
                                result[1] = rubic[5];
                                result[2] = rubic[8];
                                result[3] = rubic[1];
                                result[4] = rubic[4];
                                result[5] = rubic[7];
                                result[6] = rubic[0];
                                result[7] = rubic[3];
                                result[8] = rubic[6];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[2] = rotationDirection == 1 ? rubic[8] : rubic[0];
                                rubicResult[5] = rotationDirection == 1 ? rubic[7] : rubic[1];
                                rubicResult[8] = rotationDirection == 1 ? rubic[6] : rubic[2];
                                // Row middle
                                rubicResult[1] = rotationDirection == 1 ? rubic[5] : rubic[3];
                                rubicResult[4] = rotationDirection == 1 ? rubic[4] : rubic[4];
                                rubicResult[7] = rotationDirection == 1 ? rubic[3] : rubic[5];
                                // Row back
                                rubicResult[0] = rotationDirection == 1 ? rubic[2] : rubic[6];
                                rubicResult[3] = rotationDirection == 1 ? rubic[1] : rubic[7];
                                rubicResult[6] = rotationDirection == 1 ? rubic[0] : rubic[8];

                                // Up passes 6 and anything else 5. Face 3 passes 6 for its
                                // non-Right turn, whose cycle is this same Up cycle, so equal slot
                                // moves get equal codes.
                                rotationDirection = rotationDirection == 1 ? 6 : 5;
                                break;
                            case 12:
                            case 15:
                            case 18:
                                result[0] = rubic[11];
                                result[1] = rubic[14];
                                result[2] = rubic[17];
                                result[3] = rubic[10];
                                result[4] = rubic[13];
                                result[5] = rubic[16];
                                result[6] = rubic[9];
                                result[7] = rubic[12];
                                result[8] = rubic[15];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[11] = rotationDirection == 1 ? rubic[17] : rubic[9];
                                rubicResult[14] = rotationDirection == 1 ? rubic[16] : rubic[10];
                                rubicResult[17] = rotationDirection == 1 ? rubic[15] : rubic[11];
                                // Row middle
                                rubicResult[10] = rotationDirection == 1 ? rubic[14] : rubic[12];
                                rubicResult[13] = rotationDirection == 1 ? rubic[13] : rubic[13];
                                rubicResult[16] = rotationDirection == 1 ? rubic[12] : rubic[14];
                                // Row back
                                rubicResult[9] = rotationDirection == 1 ? rubic[11] : rubic[15];
                                rubicResult[12] = rotationDirection == 1 ? rubic[10] : rubic[16];
                                rubicResult[15] = rotationDirection == 1 ? rubic[9] : rubic[17];

                                rotationDirection = rotationDirection == 1 ? 6 : 5;
                                break;
                            case 21:
                            case 24:
                            case 27:
                                result[0] = rubic[20];
                                result[1] = rubic[23];
                                result[2] = rubic[26];
                                result[3] = rubic[19];
                                result[4] = rubic[22];
                                result[5] = rubic[25];
                                result[6] = rubic[18];
                                result[7] = rubic[21];
                                result[8] = rubic[24];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[20] = rotationDirection == 1 ? rubic[26] : rubic[18];
                                rubicResult[23] = rotationDirection == 1 ? rubic[25] : rubic[19];
                                rubicResult[26] = rotationDirection == 1 ? rubic[24] : rubic[20];
                                // Row middle
                                rubicResult[19] = rotationDirection == 1 ? rubic[23] : rubic[21];
                                rubicResult[22] = rotationDirection == 1 ? rubic[22] : rubic[22];
                                rubicResult[25] = rotationDirection == 1 ? rubic[21] : rubic[23];
                                // Row back
                                rubicResult[18] = rotationDirection == 1 ? rubic[20] : rubic[24];
                                rubicResult[21] = rotationDirection == 1 ? rubic[19] : rubic[25];
                                rubicResult[24] = rotationDirection == 1 ? rubic[18] : rubic[26];

                                rotationDirection = rotationDirection == 1 ? 6 : 5;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Back
                        switch (rubicSelectedIndex)
                        {
                            // Face 5 with a horizontal arrow uses b-slices. Selection 3, 12 or 21
                            // means slots 2, 11 and 20, which share b = 0 with slots 0, 1, 9, 10,
                            // 18 and 19. The cycles equal face 1's for the same code, and the
                            // direction is not rewritten.
                            case 3:
                            case 12:
                            case 21:
                                result[0] = rubic[2];
                                result[1] = rubic[11];
                                result[2] = rubic[20];
                                result[3] = rubic[1];
                                result[4] = rubic[10];
                                result[5] = rubic[19];
                                result[6] = rubic[0];
                                result[7] = rubic[9];
                                result[8] = rubic[18];

                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[2] = rotationDirection == 2 ? rubic[20] : rubic[0];
                                rubicResult[11] = rotationDirection == 2 ? rubic[19] : rubic[1];
                                rubicResult[20] = rotationDirection == 2 ? rubic[18] : rubic[2];
                                // Column middle
                                rubicResult[1] = rotationDirection == 2 ? rubic[11] : rubic[9];
                                rubicResult[10] = rotationDirection == 2 ? rubic[10] : rubic[10];
                                rubicResult[19] = rotationDirection == 2 ? rubic[9] : rubic[11];
                                // Column left
                                rubicResult[0] = rotationDirection == 2 ? rubic[2] : rubic[18];
                                rubicResult[9] = rotationDirection == 2 ? rubic[1] : rubic[19];
                                rubicResult[18] = rotationDirection == 2 ? rubic[0] : rubic[20];
                                break;
                            case 6:
                            case 15:
                            case 24:
                                result[0] = rubic[5];
                                result[1] = rubic[14];
                                result[2] = rubic[23];
                                result[3] = rubic[4];
                                result[4] = rubic[13];
                                result[5] = rubic[22];
                                result[6] = rubic[3];
                                result[7] = rubic[12];
                                result[8] = rubic[21];

                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[5] = rotationDirection == 2 ? rubic[23] : rubic[3];
                                rubicResult[14] = rotationDirection == 2 ? rubic[22] : rubic[4];
                                rubicResult[23] = rotationDirection == 2 ? rubic[21] : rubic[5];
                                // Column middle
                                rubicResult[4] = rotationDirection == 2 ? rubic[14] : rubic[12];
                                rubicResult[13] = rotationDirection == 2 ? rubic[13] : rubic[13];
                                rubicResult[22] = rotationDirection == 2 ? rubic[12] : rubic[14];
                                // Column left
                                rubicResult[3] = rotationDirection == 2 ? rubic[5] : rubic[21];
                                rubicResult[12] = rotationDirection == 2 ? rubic[4] : rubic[22];
                                rubicResult[21] = rotationDirection == 2 ? rubic[3] : rubic[23];
                                break;
                            case 9:
                            case 18:
                            case 27:
                                result[0] = rubic[8];
                                result[1] = rubic[17];
                                result[2] = rubic[26];
                                result[3] = rubic[7];
                                result[4] = rubic[16];
                                result[5] = rubic[25];
                                result[6] = rubic[6];
                                result[7] = rubic[15];
                                result[8] = rubic[24];

                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[8] = rotationDirection == 2 ? rubic[26] : rubic[6];
                                rubicResult[17] = rotationDirection == 2 ? rubic[25] : rubic[7];
                                rubicResult[26] = rotationDirection == 2 ? rubic[24] : rubic[8];
                                // Column middle
                                rubicResult[7] = rotationDirection == 2 ? rubic[17] : rubic[15];
                                rubicResult[16] = rotationDirection == 2 ? rubic[16] : rubic[16];
                                rubicResult[25] = rotationDirection == 2 ? rubic[15] : rubic[17];
                                // Column left
                                rubicResult[6] = rotationDirection == 2 ? rubic[8] : rubic[24];
                                rubicResult[15] = rotationDirection == 2 ? rubic[7] : rubic[25];
                                rubicResult[24] = rotationDirection == 2 ? rubic[6] : rubic[26];
                                break;
                            default:
                                break;
                        }
                    }

                    break;
                case 6:
                    if (rotationAxis == 1)
                    {
                        // Back
                        switch (rubicSelectedIndex)
                        {
                            // Face 6 with a vertical arrow uses a-slices again: 19, 22, 25 give
                            // slots 18 to 26; 10, 13, 16 give 9 to 17; and 1, 4, 7 give 0 to 8.
                            // For Up the corners go 18←24←26←20←18.
                            case 19:
                            case 22:
                            case 25:
                                result[0] = rubic[18];
                                result[1] = rubic[21];
                                result[2] = rubic[24];
                                result[3] = rubic[19];
                                result[4] = rubic[22];
                                result[5] = rubic[25];
                                result[6] = rubic[20];
                                result[7] = rubic[23];
                                result[8] = rubic[26];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[18] = rotationDirection == 1 ? rubic[24] : rubic[20];
                                rubicResult[21] = rotationDirection == 1 ? rubic[25] : rubic[19];
                                rubicResult[24] = rotationDirection == 1 ? rubic[26] : rubic[18];
                                // Row middle
                                rubicResult[19] = rotationDirection == 1 ? rubic[21] : rubic[23];
                                rubicResult[22] = rotationDirection == 1 ? rubic[22] : rubic[22];
                                rubicResult[25] = rotationDirection == 1 ? rubic[23] : rubic[21];
                                // Row back
                                rubicResult[20] = rotationDirection == 1 ? rubic[18] : rubic[26];
                                rubicResult[23] = rotationDirection == 1 ? rubic[19] : rubic[25];
                                rubicResult[26] = rotationDirection == 1 ? rubic[20] : rubic[24];

                                // Up passes 5 and anything else 6, the reverse of face 5's pair.
                                // That agrees with face 4, whose Left turn makes this same Up
                                // cycle on slots 18 to 26 and also passes 5.
                                rotationDirection = rotationDirection == 1 ? 5 : 6;
                                break;
                            case 10:
                            case 13:
                            case 16:
                                result[0] = rubic[9];
                                result[1] = rubic[12];
                                result[2] = rubic[15];
                                result[3] = rubic[10];
                                result[4] = rubic[13];
                                result[5] = rubic[16];
                                result[6] = rubic[11];
                                result[7] = rubic[14];
                                result[8] = rubic[17];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[9] = rotationDirection == 1 ? rubic[15] : rubic[11];
                                rubicResult[12] = rotationDirection == 1 ? rubic[16] : rubic[10];
                                rubicResult[15] = rotationDirection == 1 ? rubic[17] : rubic[9];
                                // Row middle
                                rubicResult[10] = rotationDirection == 1 ? rubic[12] : rubic[14];
                                rubicResult[13] = rotationDirection == 1 ? rubic[13] : rubic[13];
                                rubicResult[16] = rotationDirection == 1 ? rubic[14] : rubic[12];
                                // Row back
                                rubicResult[11] = rotationDirection == 1 ? rubic[9] : rubic[17];
                                rubicResult[14] = rotationDirection == 1 ? rubic[10] : rubic[16];
                                rubicResult[17] = rotationDirection == 1 ? rubic[11] : rubic[15];

                                rotationDirection = rotationDirection == 1 ? 5 : 6;
                                break;
                            case 1:
                            case 4:
                            case 7:
                                result[0] = rubic[0];
                                result[1] = rubic[3];
                                result[2] = rubic[6];
                                result[3] = rubic[1];
                                result[4] = rubic[4];
                                result[5] = rubic[7];
                                result[6] = rubic[2];
                                result[7] = rubic[5];
                                result[8] = rubic[8];

                                rubicResult = generateRubicCopy();
                                // Row front
                                rubicResult[0] = rotationDirection == 1 ? rubic[6] : rubic[2];
                                rubicResult[3] = rotationDirection == 1 ? rubic[7] : rubic[1];
                                rubicResult[6] = rotationDirection == 1 ? rubic[8] : rubic[0];
                                // Row middle
                                rubicResult[1] = rotationDirection == 1 ? rubic[3] : rubic[5];
                                rubicResult[4] = rotationDirection == 1 ? rubic[4] : rubic[4];
                                rubicResult[7] = rotationDirection == 1 ? rubic[5] : rubic[3];
                                // Row back
                                rubicResult[2] = rotationDirection == 1 ? rubic[0] : rubic[8];
                                rubicResult[5] = rotationDirection == 1 ? rubic[1] : rubic[7];
                                rubicResult[8] = rotationDirection == 1 ? rubic[2] : rubic[6];

                                rotationDirection = rotationDirection == 1 ? 5 : 6;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Front
                        switch (rubicSelectedIndex)
                        {
                            // Face 6 with a horizontal arrow uses b-slices with the same
                            // assignments as face 5's horizontal branch for matching slots, and no
                            // direction rewrite.
                            case 1:
                            case 10:
                            case 19:
                                result[0] = rubic[2];
                                result[1] = rubic[11];
                                result[2] = rubic[20];
                                result[3] = rubic[1];
                                result[4] = rubic[10];
                                result[5] = rubic[19];
                                result[6] = rubic[0];
                                result[7] = rubic[9];
                                result[8] = rubic[18];

                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[2] = rotationDirection == 2 ? rubic[20] : rubic[0];
                                rubicResult[11] = rotationDirection == 2 ? rubic[19] : rubic[1];
                                rubicResult[20] = rotationDirection == 2 ? rubic[18] : rubic[2];
                                // Column middle
                                rubicResult[1] = rotationDirection == 2 ? rubic[11] : rubic[9];
                                rubicResult[10] = rotationDirection == 2 ? rubic[10] : rubic[10];
                                rubicResult[19] = rotationDirection == 2 ? rubic[9] : rubic[11];
                                // Column left
                                rubicResult[0] = rotationDirection == 2 ? rubic[2] : rubic[18];
                                rubicResult[9] = rotationDirection == 2 ? rubic[1] : rubic[19];
                                rubicResult[18] = rotationDirection == 2 ? rubic[0] : rubic[20];
                                break;
                            case 4:
                            case 13:
                            case 22:
                                result[0] = rubic[5];
                                result[1] = rubic[14];
                                result[2] = rubic[23];
                                result[3] = rubic[4];
                                result[4] = rubic[13];
                                result[5] = rubic[22];
                                result[6] = rubic[3];
                                result[7] = rubic[12];
                                result[8] = rubic[21];

                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[5] = rotationDirection == 2 ? rubic[23] : rubic[3];
                                rubicResult[14] = rotationDirection == 2 ? rubic[22] : rubic[4];
                                rubicResult[23] = rotationDirection == 2 ? rubic[21] : rubic[5];
                                // Column middle
                                rubicResult[4] = rotationDirection == 2 ? rubic[14] : rubic[12];
                                rubicResult[13] = rotationDirection == 2 ? rubic[13] : rubic[13];
                                rubicResult[22] = rotationDirection == 2 ? rubic[12] : rubic[14];
                                // Column left
                                rubicResult[3] = rotationDirection == 2 ? rubic[5] : rubic[21];
                                rubicResult[12] = rotationDirection == 2 ? rubic[4] : rubic[22];
                                rubicResult[21] = rotationDirection == 2 ? rubic[3] : rubic[23];
                                break;
                            case 7:
                            case 16:
                            case 25:
                                result[0] = rubic[8];
                                result[1] = rubic[17];
                                result[2] = rubic[26];
                                result[3] = rubic[7];
                                result[4] = rubic[16];
                                result[5] = rubic[25];
                                result[6] = rubic[6];
                                result[7] = rubic[15];
                                result[8] = rubic[24];

                                rubicResult = generateRubicCopy();
                                // Column right
                                rubicResult[8] = rotationDirection == 2 ? rubic[26] : rubic[6];
                                rubicResult[17] = rotationDirection == 2 ? rubic[25] : rubic[7];
                                rubicResult[26] = rotationDirection == 2 ? rubic[24] : rubic[8];
                                // Column middle
                                rubicResult[7] = rotationDirection == 2 ? rubic[17] : rubic[15];
                                rubicResult[16] = rotationDirection == 2 ? rubic[16] : rubic[16];
                                rubicResult[25] = rotationDirection == 2 ? rubic[15] : rubic[17];
                                // Column left
                                rubicResult[6] = rotationDirection == 2 ? rubic[8] : rubic[24];
                                rubicResult[15] = rotationDirection == 2 ? rubic[7] : rubic[25];
                                rubicResult[24] = rotationDirection == 2 ? rubic[6] : rubic[26];
                                break;
                            default:
                                break;
                        }
                    }

                    break;
            }

            // The caller stores this array in rotatingCubes. rubicResult and, in some branches,
            // rotationDirection have been changed as side effects. Callers therefore set
            // rotationDirection before the call and read it for the animation only afterwards.
            return result;
        }

        protected string getCurrentFaceName()
        {
            // A face value outside 1 to 6 matches no case and leaves the label empty, which Draw
            // places at x = 80.
            string name = "";

            switch (rubicPos[0])
            {
                case 1:
                    name = "Front";
                    break;
                case 2:
                    name = "Back";
                    break;
                case 3:
                    name = "Bottom";
                    break;
                case 4:
                    name = "Top";
                    break;
                case 5:
                    name = "Left";
                    break;
                case 6:
                    name = "Right";
                    break;
            }

            return name;
        }

        /*
         * function getSelectedRubicIndex(int) : convert the click position into an index that 
         *      matches sub-cubes array.
         * 
         * formal parameters :
         *   positionIndex (int) : the cube position
         *   
         * returns :
         *   the relative sub-cube index
         */
        protected int getSelectedRubicIndex(int positionIndex)
        {
            // Stays -1 unless both the face switch and the position switch match.
            int subCubeIndex = -1;

            // Each face value maps the nine numpad positions onto one outer slice, returned
            // 1-based. Face 1 gives slots 0 to 8, face 2 gives 18 to 26, face 3 the b = 2 slots,
            // face 4 the b = 0 slots, face 5 the c = 2 slots and face 6 the c = 0 slots.
            switch (rubicPos[0])
            {
                // Reversed order: position k gives 10 - k, so numpad 1 picks rubic[8] and numpad 9
                // picks rubic[0].
                case 1: // Front
                    switch (positionIndex)
                    {
                        case 1:
                            subCubeIndex = 9;
                            break;
                        case 2:
                            subCubeIndex = 8;
                            break;
                        case 3:
                            subCubeIndex = 7;
                            break;
                        case 4:
                            subCubeIndex = 6;
                            break;
                        case 5:
                            subCubeIndex = 5;
                            break;
                        case 6:
                            subCubeIndex = 4;
                            break;
                        case 7:
                            subCubeIndex = 3;
                            break;
                        case 8:
                            subCubeIndex = 2;
                            break;
                        case 9:
                            subCubeIndex = 1;
                            break;
                    }
                    break;
                // Rows of three in ascending slot order, bottom row first: numpad 1 to 3 give 25
                // to 27, 4 to 6 give 22 to 24, and 7 to 9 give 19 to 21.
                case 2: // Back
                    switch (positionIndex)
                    {
                        case 1:
                            subCubeIndex = 25;
                            break;
                        case 2:
                            subCubeIndex = 26;
                            break;
                        case 3:
                            subCubeIndex = 27;
                            break;
                        case 4:
                            subCubeIndex = 22;
                            break;
                        case 5:
                            subCubeIndex = 23;
                            break;
                        case 6:
                            subCubeIndex = 24;
                            break;
                        case 7:
                            subCubeIndex = 19;
                            break;
                        case 8:
                            subCubeIndex = 20;
                            break;
                        case 9:
                            subCubeIndex = 21;
                            break;
                    }
                    break;
                // Numpad 1 gives 27 and numpad 9 gives 7. Values fall by 1 along a row and by 9
                // from one row to the next.
                case 3: // Bottom
                    switch (positionIndex)
                    {
                        case 1:
                            subCubeIndex = 27;
                            break;
                        case 2:
                            subCubeIndex = 26;
                            break;
                        case 3:
                            subCubeIndex = 25;
                            break;
                        case 4:
                            subCubeIndex = 18;
                            break;
                        case 5:
                            subCubeIndex = 17;
                            break;
                        case 6:
                            subCubeIndex = 16;
                            break;
                        case 7:
                            subCubeIndex = 9;
                            break;
                        case 8:
                            subCubeIndex = 8;
                            break;
                        case 9:
                            subCubeIndex = 7;
                            break;
                    }
                    break;
                // Numpad 1 gives 3 and numpad 9 gives 19. Values fall by 1 along a row and rise by
                // 9 between rows, all within the b = 0 slots.
                case 4: // Top
                    switch (positionIndex)
                    {
                        case 1:
                            subCubeIndex = 3;
                            break;
                        case 2:
                            subCubeIndex = 2;
                            break;
                        case 3:
                            subCubeIndex = 1;
                            break;
                        case 4:
                            subCubeIndex = 12;
                            break;
                        case 5:
                            subCubeIndex = 11;
                            break;
                        case 6:
                            subCubeIndex = 10;
                            break;
                        case 7:
                            subCubeIndex = 21;
                            break;
                        case 8:
                            subCubeIndex = 20;
                            break;
                        case 9:
                            subCubeIndex = 19;
                            break;
                    }
                    break;
                // Here positions step by 9 along a row and by 3 between rows: 1 gives 27, 2 gives
                // 18, 3 gives 9, then 4 gives 24.
                case 5: // Left
                    switch (positionIndex)
                    {
                        case 1:
                            subCubeIndex = 27;
                            break;
                        case 2:
                            subCubeIndex = 18;
                            break;
                        case 3:
                            subCubeIndex = 9;
                            break;
                        case 4:
                            subCubeIndex = 24;
                            break;
                        case 5:
                            subCubeIndex = 15;
                            break;
                        case 6:
                            subCubeIndex = 6;
                            break;
                        case 7:
                            subCubeIndex = 21;
                            break;
                        case 8:
                            subCubeIndex = 12;
                            break;
                        case 9:
                            subCubeIndex = 3;
                            break;
                    }
                    break;
                // Positions step by 9 along a row and by -3 between rows: 1 gives 7, 2 gives 16, 3
                // gives 25, then 4 gives 4, ending with 9 giving 19.
                case 6: // Right
                    switch (positionIndex)
                    {
                        case 1:
                            subCubeIndex = 7;
                            break;
                        case 2:
                            subCubeIndex = 16;
                            break;
                        case 3:
                            subCubeIndex = 25;
                            break;
                        case 4:
                            subCubeIndex = 4;
                            break;
                        case 5:
                            subCubeIndex = 13;
                            break;
                        case 6:
                            subCubeIndex = 22;
                            break;
                        case 7:
                            subCubeIndex = 1;
                            break;
                        case 8:
                            subCubeIndex = 10;
                            break;
                        case 9:
                            subCubeIndex = 19;
                            break;
                    }
                    break;
            }

            // Pressing the key of the sub-cube already selected deselects it. Its toggle is
            // flipped here and -1 is returned, so the caller skips its own toggle and the arrow
            // keys go back to whole-cube turns.
            if (rubicSelectedIndex == subCubeIndex) // toggling selection OFF
            {
                rubic[subCubeIndex-1].toggleSelection();
                subCubeIndex = -1;
            }
            else
            {
                // For a different target, the old selection is flipped off here and the numpad
                // caller flips the new one on. The selection therefore moves rather than a second
                // cube being added.
                if (rubicSelectedIndex > 0) // Toggle previous selection OFF
                {
                    rubic[rubicSelectedIndex - 1].toggleSelection();
                }
            }
            // The new target itself is never toggled here. Numpad callers toggle it afterwards,
            // while scrambleCube stores the result without toggling.
            return subCubeIndex;
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // isReady true with isScrambled false makes the first Update call scrambleCube before
            // reading any keys.
            isReady = true;
            isScrambled = false;
            rdm = new Random();

            // NextDouble lies in [0, 1), so the floor adds 0 to 9 and the scramble makes 10 to 19
            // turns. For example, 0.47 gives 10 + 4 = 14.
            nbScrambleMoves = 10 + Convert.ToInt32(Math.Floor(rdm.NextDouble() * 10));

            // -1 in these fields is the idle marker Update tests: no selection, no held numpad
            // key, no slice animation and no direction.
            rubicSelectedIndex = -1;
            activeKey = -1;
            rotationStep = -1;
            rotationDirection = -1;
            // Starts the counter at zero; it counts scramble turns too until scrambleCube clears
            // it at the end of scrambling.
            nbMoves = 0;

            effect = new BasicEffect(GraphicsDevice);
            effect.LightingEnabled = true;
            effect.DirectionalLight0.DiffuseColor = new Vector3(0, 0.2f, 0.2f);
            effect.DirectionalLight0.Direction = new Vector3(1, 0, 0);  // coming along the x-axis
            effect.DirectionalLight0.SpecularColor = new Vector3(0, 1, 0);

            effect.DirectionalLight0.Enabled = true;

            // Slot i is built as cube i+1 with id i+1, so before any turn rubic[i] and cubeN
            // agree. The second constructor argument is 1 at the eight corner slots, 2 at the
            // twelve edge slots and 3 at the other seven.
            rubic = new Cube[27];

            // Colours follow the slot pattern 9a + 3b + c. The first argument is Orange on slots 0
            // to 8 and Black otherwise; the second is White on 18 to 26; the third is Green where
            // b = 2; the fifth is Crimson where c = 0; the sixth is OrangeRed where c = 2. The
            // fourth is Blue on every b = 0 slot.
            rubic[0] = cube1 = new Cube(1, 1,
                Color.Orange, Color.Black, Color.Black, Color.Blue, Color.Crimson, Color.Black
            );

            rubic[1] = cube2 = new Cube(2, 2,
                Color.Orange, Color.Black, Color.Black, Color.Blue, Color.Black, Color.Black
            );

            rubic[2] = cube3 = new Cube(3, 1,
                Color.Orange, Color.Black, Color.Black, Color.Blue, Color.Black, Color.OrangeRed
            );

            rubic[3] = cube4 = new Cube(4, 2,
                Color.Orange, Color.Black, Color.Black, Color.Black, Color.Crimson, Color.Black
            );

            rubic[4] = cube5 = new Cube(5, 3,
                Color.Orange, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black
            );

            rubic[5] = cube6 = new Cube(6, 2,
                Color.Orange, Color.Black, Color.Black, Color.Black, Color.Black, Color.OrangeRed
            );

            rubic[6] = cube7 = new Cube(7, 1,
                Color.Orange, Color.Black, Color.Green, Color.Black, Color.Crimson, Color.Black
            );

            rubic[7] = cube8 = new Cube(8, 2,
                Color.Orange, Color.Black, Color.Green, Color.Black, Color.Black, Color.Black
            );

            rubic[8] = cube9 = new Cube(9, 1,
                Color.Orange, Color.Black, Color.Green, Color.Black, Color.Black, Color.OrangeRed
            );

            // Layer MIDDLE
            rubic[9] = cube10 = new Cube(10, 2,
                Color.Black, Color.Black, Color.Black, Color.Blue, Color.Crimson, Color.Black
            );

            rubic[10] = cube11 = new Cube(11, 3,
                Color.Black, Color.Black, Color.Black, Color.Blue, Color.Black, Color.Black
            );

            rubic[11] = cube12 = new Cube(12, 2,
                Color.Black, Color.Black, Color.Black, Color.Blue, Color.Black, Color.OrangeRed
            );

            rubic[12] = cube13 = new Cube(13, 3,
                Color.Black, Color.Black, Color.Black, Color.Black, Color.Crimson, Color.Black
            );

            rubic[13] = cube14 = new Cube(14, 3,
                Color.Black, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black
            );

            rubic[14] = cube15 = new Cube(15, 3,
                Color.Black, Color.Black, Color.Black, Color.Black, Color.Black, Color.OrangeRed
            );

            rubic[15] = cube16 = new Cube(16, 2,
                Color.Black, Color.Black, Color.Green, Color.Black, Color.Crimson, Color.Black
            );

            rubic[16] = cube17 = new Cube(17, 3,
                Color.Black, Color.Black, Color.Green, Color.Black, Color.Black, Color.Black
            );

            rubic[17] = cube18 = new Cube(18, 2,
                Color.Black, Color.Black, Color.Green, Color.Black, Color.Black, Color.OrangeRed
            );

            // Layer UPPER
            rubic[18] = cube19 = new Cube(19, 1,
                Color.Black, Color.White, Color.Black, Color.Blue, Color.Crimson, Color.Black
            );

            rubic[19] = cube20 = new Cube(20, 2,
                Color.Black, Color.White, Color.Black, Color.Blue, Color.Black, Color.Black
            );

            rubic[20] = cube21 = new Cube(21, 1,
                Color.Black, Color.White, Color.Black, Color.Blue, Color.Black, Color.OrangeRed
            );

            rubic[21] = cube22 = new Cube(22, 2,
                Color.Black, Color.White, Color.Black, Color.Blue, Color.Crimson, Color.Black
            );

            rubic[22] = cube23 = new Cube(23, 3,
                Color.Black, Color.White, Color.Black, Color.Black, Color.Black, Color.Black
            );

            rubic[23] = cube24 = new Cube(24, 2,
                Color.Black, Color.White, Color.Black, Color.Black, Color.Black, Color.OrangeRed
            );

            rubic[24] = cube25 = new Cube(25, 1,
                Color.Black, Color.White, Color.Green, Color.Black, Color.Crimson, Color.Black
            );

            rubic[25] = cube26 = new Cube(26, 2,
                Color.Black, Color.White, Color.Green, Color.Black, Color.Black, Color.Black
            );

            rubic[26] = cube27 = new Cube(27, 1,
                Color.Black, Color.White, Color.Green, Color.Black, Color.Black, Color.OrangeRed
            );

            // Starts with face value 1 in entry 0 and each value in its own place. The arrow
            // handlers in Update cycle these entries during whole-cube turns.
            rubicPos = new int[] { 1, 2, 3, 4, 5, 6 };

            Console.WriteLine("Initial Positions:");
            Console.WriteLine("1:" + rubicPos[0] + " , 2:" + rubicPos[1] + " , 3:" + rubicPos[2] + " , 4:" + rubicPos[3] + " , 5:" + rubicPos[4] + " , 6:" + rubicPos[5]);


            effect = new BasicEffect(GraphicsDevice);

            // Puts the cube 30 units from the camera at z = -15, well inside the 0.001 to 1000
            // clip range set in Draw.
            position = new Vector3( 0, 0, 15 );
            // Initial tilt of -0.3 rad on X and Y. Whole-cube turns add or subtract 90 degrees and
            // round to two decimals, so the targets stay on a 0.01 grid that the 0.01 steps from
            // -0.3 can reach exactly.
            rotX = -0.3f;
            rotY = -0.3f;
            rotZ = 0;

            // Also set every frame in Draw, since SpriteBatch changes it.
            GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            // base.Initialize also runs LoadContent, so the fonts and sounds exist before the
            // first Update or Draw uses them.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Two fonts: the title font draws the fixed headings and the detail font the face name
            // and move count.
            titleFont = Content.Load<SpriteFont>("TitleFont");
            detailFont = Content.Load<SpriteFont>("DetailFont");
            // The same asset backs both the one-shot plays on arrow presses and the looping
            // instance created next.
            soundEffect = Content.Load<SoundEffect>("cartoon036");
            // Keeping one instance lets Update check its State and restart it only after it has
            // stopped, so the instance never overlaps itself.
            updateSound = soundEffect.CreateInstance();
        }

        /// <summary>
        /// Update calls this on every ready frame until isScrambled is set. Each call either starts
        /// one random slice turn and returns with isReady false, or ends scrambling.
        /// </summary>
        protected void scrambleCube()
        {
            // Zero turns left ends the scramble: face value 1 goes back into entry 0, and the move
            // counter drops the scramble turns it has counted.
            if (nbScrambleMoves <= 0)
            {
                // Only entry 0 is reset; the other five entries keep their current values.
                rubicPos[0] = 1;
                nbMoves = 0;
                isReady = true;
                isScrambled = true;
            }
            else
            {
                // Random.Next excludes its upper bound, so this picks a face value from 1 to 5.
                rubicPos[0] = rdm.Next(1, 6);
                // Picks numpad position 1 to 8 through the same lookup as the numpad path. An
                // existing selection is flipped off there, but the new index is stored without
                // toggleSelection.
                rubicSelectedIndex = getSelectedRubicIndex(rdm.Next(1, 9));
                // Direction 1 to 3: Up, Right or Down, never Left's 4.
                rotationDirection = rdm.Next(1, 4);
                // rotationStep 0 with isReady false hands control to Update's slice animation.
                // scrambleCube runs again only after that turn completes and isReady is restored.
                rotationStep = 0;
                // Must run after rubicPos[0], rubicSelectedIndex and rotationDirection are set,
                // because all three choose the branch; the call may also rewrite
                // rotationDirection.
                rotatingCubes = getAffectedCubes();
                isReady = false;

                Console.WriteLine("Scrambling cube, Move #" + nbScrambleMoves);
                // Decremented after the turn is started, so a start value of 14 starts 14 turns
                // before the zero branch runs.
                nbScrambleMoves--;
            }
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // The sound is started again on each Update call that finds it ended, before any input
            // is read, so one instance plays at a time whatever state the game is in.
            if (updateSound.State == SoundState.Stopped)
            {
                updateSound.Play();
            }
            // Handle default events

            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                Exit();
            }

            // The ready branch reads new input. The not-ready branch waits for numpad key releases
            // and advances whichever animation is running.
            if (isReady)
            {
                if (!isScrambled)
                {
                    // While scrambling, each ready frame starts the next random turn before the
                    // keys are read.
                    scrambleCube();
                }

                // With no sub-cube selected, the arrows turn the whole cube; otherwise they turn
                // the slice through the selected sub-cube.
                if (rubicSelectedIndex < 0)
                {
                    // Handle user's input (rotate whole cube)

                    if (Keyboard.GetState().IsKeyDown(Keys.Left))
                    {
                        // One-shot play at full volume with no pitch shift or pan.
                        soundEffect.Play(1f, 0f, 0f);
                        // Left and Right are refused while face value 3 or 4 is in front. Up is
                        // allowed only from 1 or 4, and Down only from 1 or 3.
                        if (rubicPos[0] != 3 && rubicPos[0] != 4)
                        {
                            selectedAxis = 0; // Y Axis
                            incrementValue = -0.01f;
                            // Worked: from rotY = -0.3, -0.3 - 1.5708 = -1.8708 rounds to -1.87,
                            // which is reached after 157 steps of -0.01. The next Left from there
                            // targets -3.44.
                            targetPosition = (float)Math.Round((rotY - MathHelper.ToRadians(90)), 2);

                            // Clearing isReady stops further input until the not-ready branch sees
                            // rotY reach the target.
                            isReady = false;

                            // Rotate positions
                            int buffer = rubicPos[0];
                            // Cycles entries 0, 5, 1 and 4. From 1, 2, 3, 4, 5, 6 it gives 6, 5,
                            // 3, 4, 1, 2, so the label becomes Right; entries 2 and 3 are
                            // untouched.
                            rubicPos[0] = rubicPos[5];
                            rubicPos[5] = rubicPos[1];
                            rubicPos[1] = rubicPos[4];
                            rubicPos[4] = buffer;
                        }
                    }


                    if (Keyboard.GetState().IsKeyDown(Keys.Right))
                    {
                        if (rubicPos[0] != 3 && rubicPos[0] != 4)
                        {
                            selectedAxis = 0; // Y Axis
                            incrementValue = 0.01f;
                            // Mirror of Left: from rotY = -0.3 the target is round(1.2708, 2) =
                            // 1.27, reached after 157 steps of +0.01.
                            targetPosition = (float)Math.Round((rotY + MathHelper.ToRadians(90)), 2);

                            isReady = false;

                            // Rotate positions
                            int buffer = rubicPos[0];
                            // The opposite cycle to Left. From 1, 2, 3, 4, 5, 6 it gives 5, 6, 3,
                            // 4, 2, 1 (label Left), and a Left afterwards restores the start.
                            rubicPos[0] = rubicPos[4];
                            rubicPos[4] = rubicPos[1];
                            rubicPos[1] = rubicPos[5];
                            rubicPos[5] = buffer;
                        }
                    }

                    if (Keyboard.GetState().IsKeyDown(Keys.Up))
                    {
                        if (rubicPos[0] == 1 || rubicPos[0] == 4)
                        {
                            selectedAxis = 1; // X Axis
                            incrementValue = 0.01f;
                            // From rotX = -0.3 the target is round(1.2708, 2) = 1.27, reached
                            // after 157 steps of +0.01.
                            targetPosition = (float)Math.Round((rotX + MathHelper.ToRadians(90)), 2);

                            isReady = false;

                            // Rotate positions
                            int buffer = rubicPos[0];
                            // Cycles entries 0, 2, 1 and 3. From 1, 2, 3, 4, 5, 6 it gives 3, 4,
                            // 2, 1, 5, 6 (label Bottom), and a Down then restores the start.
                            rubicPos[0] = rubicPos[2];
                            rubicPos[2] = rubicPos[1];
                            rubicPos[1] = rubicPos[3];
                            rubicPos[3] = buffer;
                        }
                    }

                    if (Keyboard.GetState().IsKeyDown(Keys.Down))
                    {
                        if (rubicPos[0] == 1 || rubicPos[0] == 3)
                        {
                            selectedAxis = 1; // X Axis
                            incrementValue = -0.01f;
                            // From rotX = -0.3 the target is round(-1.8708, 2) = -1.87.
                            targetPosition = (float)Math.Round((rotX - MathHelper.ToRadians(90)), 2);

                            isReady = false;

                            // Rotate positions
                            int buffer = rubicPos[0];
                            // The opposite cycle to Up. From the start arrangement it gives 4, 3,
                            // 1, 2, 5, 6, so the label becomes Top.
                            rubicPos[0] = rubicPos[3];
                            rubicPos[3] = rubicPos[1];
                            rubicPos[1] = rubicPos[2];
                            rubicPos[2] = buffer;
                        }
                    }

                }
                else
                {
                    // The user has already selected a cube. Now we have 4 possible 
                    // rotations around this cube : 

                    if (Keyboard.GetState().IsKeyDown(Keys.Down))
                    {
                        soundEffect.Play(1f, 0f, 0f);
                        isReady = false;
                        // Down is code 3; getAffectedCubes pairs it with Up's 1 on axis 1.
                        rotationDirection = 3;
                        rotationStep = 0;
                        // rotationDirection is set before this call because getAffectedCubes reads
                        // it to choose the axis and cycle, and may rewrite it for the animation.
                        rotatingCubes = getAffectedCubes();
                    }

                    if (Keyboard.GetState().IsKeyDown(Keys.Up))
                    {
                        soundEffect.Play(1f, 0f, 0f);
                        isReady = false;
                        rotationDirection = 1;
                        rotationStep = 0;
                        rotatingCubes = getAffectedCubes();
                    }

                    if (Keyboard.GetState().IsKeyDown(Keys.Right))
                    {
                        soundEffect.Play(1f, 0f, 0f);
                        isReady = false;
                        // Right is code 2 and Left is 4, the pair getAffectedCubes puts on axis 2.
                        rotationDirection = 2;
                        rotationStep = 0;
                        rotatingCubes = getAffectedCubes();
                    }

                    if (Keyboard.GetState().IsKeyDown(Keys.Left))
                    {
                        soundEffect.Play(1f, 0f, 0f);
                        isReady = false;
                        rotationDirection = 4;
                        rotationStep = 0;
                        // If several arrows are down in the same frame, each block runs in turn,
                        // and the last one reached (Left) decides rotatingCubes and rubicResult.
                        rotatingCubes = getAffectedCubes();
                    }

                }

                // Handle Cube selections

                if (Keyboard.GetState().IsKeyDown(Keys.NumPad1))
                {
                    // Clearing isReady and recording activeKey makes the not-ready branch wait for
                    // this key to go up before any more input, so a held key toggles only once.
                    isReady = false;
                    activeKey = 1;
                    // Returns -1 when the key names the sub-cube already selected (deselect).
                    // Otherwise it returns the new 1-based slot after flipping the old selection
                    // off.
                    rubicSelectedIndex = getSelectedRubicIndex( 1 );
                    if (rubicSelectedIndex != -1)
                    {
                        // Only a real new selection is flipped on here; the deselect case was
                        // already flipped inside getSelectedRubicIndex.
                        rubic[rubicSelectedIndex-1].toggleSelection();
                    }
                }

                if (Keyboard.GetState().IsKeyDown(Keys.NumPad2))
                {
                    isReady = false;
                    activeKey = 2;
                    rubicSelectedIndex = getSelectedRubicIndex(2);
                    if (rubicSelectedIndex != -1)
                    {
                        rubic[rubicSelectedIndex-1].toggleSelection();
                    }
                }

                if (Keyboard.GetState().IsKeyDown(Keys.NumPad3))
                {
                    isReady = false;
                    activeKey = 3;
                    rubicSelectedIndex = getSelectedRubicIndex(3);
                    if (rubicSelectedIndex != -1)
                    {
                        rubic[rubicSelectedIndex-1].toggleSelection();
                    }
                }

                if (Keyboard.GetState().IsKeyDown(Keys.NumPad4))
                {
                    isReady = false;
                    activeKey = 4;
                    rubicSelectedIndex = getSelectedRubicIndex(4);
                    if (rubicSelectedIndex != -1)
                    {
                        rubic[rubicSelectedIndex-1].toggleSelection();
                    }
                }

                if (Keyboard.GetState().IsKeyDown(Keys.NumPad5))
                {
                    isReady = false;
                    activeKey = 5;
                    rubicSelectedIndex = getSelectedRubicIndex(5);
                    if (rubicSelectedIndex != -1)
                    {
                        rubic[rubicSelectedIndex - 1].toggleSelection();
                    }
                }

                if (Keyboard.GetState().IsKeyDown(Keys.NumPad6))
                {
                    isReady = false;
                    activeKey = 6;
                    rubicSelectedIndex = getSelectedRubicIndex(6);
                    if (rubicSelectedIndex != -1)
                    {
                        rubic[rubicSelectedIndex-1].toggleSelection();
                    }
                }

                if (Keyboard.GetState().IsKeyDown(Keys.NumPad7))
                {
                    isReady = false;
                    activeKey = 7;
                    rubicSelectedIndex = getSelectedRubicIndex(7);
                    if (rubicSelectedIndex != -1)
                    {
                        rubic[rubicSelectedIndex-1].toggleSelection();
                    }
                }

                if (Keyboard.GetState().IsKeyDown(Keys.NumPad8))
                {
                    isReady = false;
                    activeKey = 8;
                    rubicSelectedIndex = getSelectedRubicIndex(8);
                    if (rubicSelectedIndex != -1)
                    {
                        rubic[rubicSelectedIndex-1].toggleSelection();
                    }
                }

                if (Keyboard.GetState().IsKeyDown(Keys.NumPad9))
                {
                    isReady = false;
                    activeKey = 9;
                    rubicSelectedIndex = getSelectedRubicIndex(9);
                    if (rubicSelectedIndex != -1)
                    {
                        rubic[rubicSelectedIndex-1].toggleSelection();
                    }
                }
            }
            else
            {
                // rotationStep below 0 means no slice animation is running. The not-ready state
                // came from a numpad press or a whole-cube turn, and only the numpad case ends
                // below; activeKey stays -1 during whole-cube turns, so none of these tests fire
                // then.
                if (rotationStep < 0)
                {
                    // User has selected a sub-cube, waiting for
                    // the key to be released

                    if (activeKey == 1 && Keyboard.GetState().IsKeyUp(Keys.NumPad1))
                    {
                        // The key went up: input is accepted again from the next frame and the
                        // held-key record is cleared.
                        isReady = true;
                        activeKey = -1;
                    }
                    if (activeKey == 2 && Keyboard.GetState().IsKeyUp(Keys.NumPad2))
                    {
                        isReady = true;
                        activeKey = -1;
                    }
                    if (activeKey == 3 && Keyboard.GetState().IsKeyUp(Keys.NumPad3))
                    {
                        isReady = true;
                        activeKey = -1;
                    }
                    if (activeKey == 4 && Keyboard.GetState().IsKeyUp(Keys.NumPad4))
                    {
                        isReady = true;
                        activeKey = -1;
                    }
                    if (activeKey == 5 && Keyboard.GetState().IsKeyUp(Keys.NumPad5))
                    {
                        isReady = true;
                        activeKey = -1;
                    }
                    if (activeKey == 6 && Keyboard.GetState().IsKeyUp(Keys.NumPad6))
                    {
                        isReady = true;
                        activeKey = -1;
                    }
                    if (activeKey == 7 && Keyboard.GetState().IsKeyUp(Keys.NumPad7))
                    {
                        isReady = true;
                        activeKey = -1;
                    }
                    if (activeKey == 8 && Keyboard.GetState().IsKeyUp(Keys.NumPad8))
                    {
                        isReady = true;
                        activeKey = -1;
                    }
                    if (activeKey == 9 && Keyboard.GetState().IsKeyUp(Keys.NumPad9))
                    {
                        isReady = true;
                        activeKey = -1;
                    }
                }


                // Ongoing rotation
                if (rubicSelectedIndex < 0)
                {
                    // Rotating whole cube
                    switch (selectedAxis)
                    {
                        // Case 0 steps rotY. Rounding each step to three decimals keeps rotY on
                        // the same float values the two-decimal target is stored as, so the exact
                        // == test can match. Repeated float additions of 0.01 without rounding
                        // drift, and the test could miss.
                        case 0:
                            // Y Axis (rotY)
                            rotY = (float)Math.Round(rotY + incrementValue, 3);
                            Console.WriteLine("RotY:" + rotY + " - Target:" + targetPosition);
                            // Reaching the target ends the turn: isReady returns and selectedAxis
                            // goes to -1, so later not-ready frames leave the angle alone.
                            if (rotY == targetPosition)
                            {
                                isReady = true;
                                selectedAxis = -1;
                                Console.WriteLine("1:" + rubicPos[0] + " , 2:" + rubicPos[1] + " , 3:" + rubicPos[2] + " , 4:" + rubicPos[3] + " , 5:" + rubicPos[4] + " , 6:" + rubicPos[5]);
                            }
                            break;
                        case 1:
                            // X Axis
                            rotX = (float)Math.Round(rotX + incrementValue, 3);
                            // Same exact-match rule for rotX, whose steps are rounded to three
                            // decimals in the line above.
                            if (rotX == targetPosition)
                            {
                                isReady = true;
                                selectedAxis = -1;
                                Console.WriteLine("1:" + rubicPos[0] + " , 2:" + rubicPos[1] + " , 3:" + rubicPos[2] + " , 4:" + rubicPos[3] + " , 5:" + rubicPos[4] + " , 6:" + rubicPos[5]);
                            }
                            break;
                        case 2:
                            // Z Axis (no action)
                            rotZ += incrementValue;
                            if (rotZ == targetPosition)
                            {
                                isReady = true;
                                selectedAxis = -1;
                            }
                            break;
                    }
                }
                else
                {
                    // Rotating selected cube element
                    if (rotationStep >= 0)
                    {
                        // Rendering components
                        rotationStep++;
                        // rotationStep is incremented first, so rotate sees steps 1 to 10, and the
                        // eleventh frame completes the turn without calling rotate.
                        if (rotationStep > 10)
                        {
                            Console.WriteLine("Completed Rotation");
                            // Back to -1, the marker the not-ready branch reads as "no slice
                            // animation".
                            rotationStep = -1;

                            // The highlight is cleared only if the sub-cube reports being
                            // selected. scrambleCube sets rubicSelectedIndex without toggling it
                            // on, so this check keeps a scramble turn from switching a highlight
                            // on at the end.
                            if (rubicSelectedIndex != -1 && rubic[rubicSelectedIndex - 1].isSelected())
                            {
                                rubic[rubicSelectedIndex - 1].toggleSelection();
                            }

                            rubicSelectedIndex = -1;
                            // The new slot order takes effect only now, after the animation, so
                            // getAffectedCubes worked from the pre-turn order. rubic now owns the
                            // array that getAffectedCubes built.
                            rubic = rubicResult;
                            rubicResult = null;
                            // Scramble turns are counted here too; scrambleCube zeroes the count
                            // when scrambling finishes.
                            nbMoves++;

                            // Restoring isReady lets the next frame read input, or start the next
                            // scramble turn while isScrambled is false.
                            isReady = true;
                        }
                        else
                        {
                            Console.WriteLine("Rotation step: " + rotationStep);
                            // Each of the nine sub-cubes from getAffectedCubes gets the same step
                            // and direction in this frame.
                            foreach (Cube currentSubCube in rotatingCubes)
                            {
                                // The direction passed is whatever getAffectedCubes left in
                                // rotationDirection. That may be 5, 6 or a flipped 1 or 3 rather
                                // than the arrow that was pressed.
                                currentSubCube.rotate(rotationStep, rotationDirection);
                            }
                        }
                    }

                }


            }

            // Lets the base Game update any registered components after the state machine has run.
            base.Update(gameTime);
        }
    }
}
