using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MonoGame_Test
{
    /// <summary>
    /// This is one of the 27 pieces of the puzzle cube: six coloured faces of two triangles each,
    /// on a 3x3x3 grid centred on the model's origin.
    /// </summary>
    public class Cube
    {
        /// <summary>
        /// This is the distance between the centres of two neighbouring pieces.
        /// </summary>
        private const float spacing = 2.0f;
        /// <summary>
        /// This is half the edge of a piece. It is a little under half the spacing, so a small
        /// gap shows between the pieces.
        /// </summary>
        private const float halfSize = 0.95f;
        /// <summary>
        /// This holds the six face colours, in the order of the faces in vertices.
        /// </summary>
        private Color[] colors;
        private bool selected;
        /// <summary>
        /// This holds the vertex positions as they were before the running slice turn.
        /// </summary>
        private Vector3[] startPositions;
        private VertexPositionColor[] vertices;

        /// <summary>
        /// This places the piece at its starting position, 1 to 27: layer (n-1)/9 from front (-Z)
        /// to back, row ((n-1)%9)/3 from top (+Y) to bottom, column (n-1)%3 from -X to +X.
        /// The type (1 corner, 2 edge, 3 centre) does not change the geometry.
        /// </summary>
        public Cube(int number, int type, Color front, Color back, Color bottom, Color top, Color right, Color left)
        {
            Vector3 center = new Vector3(
                ((number - 1) % 3 - 1) * spacing,
                (1 - ((number - 1) % 9) / 3) * spacing,
                ((number - 1) / 9 - 1) * spacing
                );

            colors = new Color[] { front, back, bottom, top, right, left };
            vertices = new VertexPositionColor[36];
            startPositions = new Vector3[36];

            // The faces toward -Z, +Z, -Y, +Y, -X and +X, each given by its normal and two edges.
            addFace(0, center, -Vector3.UnitZ, Vector3.UnitX, Vector3.UnitY);
            addFace(1, center, Vector3.UnitZ, Vector3.UnitX, Vector3.UnitY);
            addFace(2, center, -Vector3.UnitY, Vector3.UnitX, Vector3.UnitZ);
            addFace(3, center, Vector3.UnitY, Vector3.UnitX, Vector3.UnitZ);
            addFace(4, center, -Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ);
            addFace(5, center, Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ);
        }

        /// <summary>
        /// This writes the two triangles of one face into vertices.
        /// </summary>
        private void addFace(int face, Vector3 center, Vector3 normal, Vector3 u, Vector3 v)
        {
            Vector3 middle = center + normal * halfSize;
            Vector3[] corners = new Vector3[]
            {
                middle + (-u - v) * halfSize,
                middle + (u - v) * halfSize,
                middle + (u + v) * halfSize,
                middle + (-u - v) * halfSize,
                middle + (u + v) * halfSize,
                middle + (-u + v) * halfSize
            };

            for (int i = 0; i < 6; i++)
            {
                vertices[face * 6 + i] = new VertexPositionColor(corners[i], colors[face]);
            }
        }

        /// <summary>
        /// This is the number of triangles in getVPC: two for each of the six faces.
        /// </summary>
        public int getNbTriangles()
        {
            return vertices.Length / 3;
        }

        /// <summary>
        /// This returns the vertices for a TriangleList, in model coordinates.
        /// </summary>
        public VertexPositionColor[] getVPC()
        {
            return vertices;
        }

        /// <summary>
        /// This tells whether the number keys have selected this piece.
        /// </summary>
        public bool isSelected()
        {
            return selected;
        }

        /// <summary>
        /// This turns the piece about the cube's centre for one step of a slice turn. Step 1 to 10
        /// reaches step * 9 degrees from where the turn began, so step 10 ends it at 90 degrees.
        /// Direction 1 and 3 turn about X, 2 and 4 about Y, 5 and 6 about Z.
        /// </summary>
        public void rotate(int step, int direction)
        {
            // The first step keeps the positions that the whole turn starts from.
            if (step == 1)
            {
                for (int i = 0; i < vertices.Length; i++)
                {
                    startPositions[i] = vertices[i].Position;
                }
            }

            float angle = MathHelper.PiOver2 * step / 10;
            Matrix rotation = Matrix.Identity;

            switch (direction)
            {
                case 1:
                    rotation = Matrix.CreateRotationX(angle);
                    break;
                case 2:
                    rotation = Matrix.CreateRotationY(angle);
                    break;
                case 3:
                    rotation = Matrix.CreateRotationX(-angle);
                    break;
                case 4:
                    rotation = Matrix.CreateRotationY(-angle);
                    break;
                case 5:
                    rotation = Matrix.CreateRotationZ(-angle);
                    break;
                case 6:
                    rotation = Matrix.CreateRotationZ(angle);
                    break;
            }

            for (int i = 0; i < vertices.Length; i++)
            {
                vertices[i].Position = Vector3.Transform(startPositions[i], rotation);
            }
        }

        /// <summary>
        /// This switches the selection on or off. A selected piece is drawn all yellow.
        /// </summary>
        public void toggleSelection()
        {
            selected = !selected;

            for (int i = 0; i < vertices.Length; i++)
            {
                vertices[i].Color = selected ? Color.Yellow : colors[i / 6];
            }
        }
    }
}
