// Stand-in for EpPathFinding.cs: GridPos, Node, GridRect (the pieces BaseGrid.cs uses).
namespace EpPathFinding
{
    /// <summary>
    /// A class here, whereas EpPathFinding's GridPos is a struct.
    /// </summary>
    public class GridPos
    {
        public int x, y;
        public GridPos() { }
        public GridPos(int iX, int iY) { x = iX; y = iY; }
        public GridPos Set(int iX, int iY) { x = iX; y = iY; return this; }
    }

    public class Node
    {
        public int x, y;
        public bool walkable;
        public Node(int iX, int iY, bool iWalkable) { x = iX; y = iY; walkable = iWalkable; }
    }

    public class GridRect
    {
        public int minX, minY, maxX, maxY;
    }
}
