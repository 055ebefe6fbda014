/*
 * Abstract pathfinding grid: subclasses supply the size, node storage and walkability lookups, and
 * GetNeighbors builds a node's adjacency only through those abstract calls. It probes the four
 * orthogonal cells first and records which are walkable. It then combines those flags with the two
 * corner options to decide which diagonal cells may also be added. Neighbors are returned as up,
 * right, down and left, followed by the allowed diagonals.
 */
using System.Collections.Generic;

namespace EpPathFinding
{
    /// <summary>
    /// Abstract base grid class, which defines all methods a grid should have,
    /// Note: All indices are [x,y], not [r,c]
    /// </summary>
    public abstract class BaseGrid
    {
        /// <summary>
        /// Backing field for the read-only gridRect property; only subclasses can assign it.
        /// </summary>
        protected GridRect m_gridRect;

        public abstract int width { get; protected set; }
        public abstract int height { get; protected set; }

        public GridRect gridRect { get { return m_gridRect; } }

        public abstract Node GetNodeAt(int iX, int iY);
        public abstract bool IsWalkableAt(int iX, int iY);
        public abstract bool SetWalkableAt(int iX, int iY, bool iWalkable);

        public abstract Node GetNodeAt(GridPos iPos);
        public abstract bool IsWalkableAt(GridPos iPos);
        public abstract bool SetWalkableAt(GridPos iPos, bool iWalkable);

        public abstract void Reset();
        public abstract BaseGrid Clone();
        /// <summary>
        /// iCrossCorners lets a diagonal step pass one blocked orthogonal side.
        /// iCrossAdjacentPoint, together with it, drops the side checks entirely.
        /// </summary>
        public List<Node> GetNeighbors(Node iNode, bool iCrossCorners, bool iCrossAdjacentPoint)
        {
            int x = iNode.x;
            int y = iNode.y;

            // The d flags record whether up, right, down and left (0..3) are walkable. The s flags
            // gate the diagonals up-left, up-right, down-right and down-left (0..3).
            bool s0 = false, d0 = false, s1 = false, d1 = false, s2 = false, d2 = false, s3 = false, d3 = false;
            var neighbors = new List<Node>();

            // One GridPos is reused for every probe; each lookup finishes before the next Set
            // moves it.
            GridPos pos = new GridPos();

            // ↑, →, ↓, ←

            var tpos = pos.Set(x, y - 1);
            // y - 1 is "up" here. At a grid edge these probes fall outside the grid, so the
            // subclass's IsWalkableAt must accept out-of-range coordinates.
            if (IsWalkableAt(tpos))
            {
                neighbors.Add(GetNodeAt(tpos));
                d0 = true;
            }

            tpos = pos.Set(x + 1, y);
            if (IsWalkableAt(tpos))
            {
                neighbors.Add(GetNodeAt(tpos));
                d1 = true;
            }

            tpos = pos.Set(x, y + 1);
            if (IsWalkableAt(tpos))
            {
                neighbors.Add(GetNodeAt(tpos));
                d2 = true;
            }

            tpos = pos.Set(x - 1, y);
            if (IsWalkableAt(tpos))
            {
                neighbors.Add(GetNodeAt(tpos));
                d3 = true;
            }

            // ↖, ↗, ↘, ↙
            if (iCrossCorners && iCrossAdjacentPoint)
            {
                // Every diagonal is allowed, even when both of its orthogonal sides are blocked.
                s0 = true; s1 = true; s2 = true; s3 = true;
            }
            else if (iCrossCorners)
            {
                // A diagonal needs at least one of its two sides open. For example, if up is
                // blocked but left is open, s0 (up-left) is true.
                s0 = (d3 || d0); s1 = (d0 || d1); s2 = (d1 || d2); s3 = (d2 || d3);
            }
            else
            {
                // Both sides must be open, so a path never cuts around a blocked corner. For
                // example, with up open and left blocked, s0 is false.
                s0 = (d3 && d0); s1 = (d0 && d1); s2 = (d1 && d2); s3 = (d2 && d3);
            }

            tpos = pos.Set(x - 1, y - 1);
            // Even when it is allowed, a diagonal is still added only if the diagonal cell itself
            // is walkable.
            if (s0 && IsWalkableAt(tpos))
            {
                neighbors.Add(GetNodeAt(tpos));
            }

            tpos = pos.Set(x + 1, y - 1);
            if (s1 && IsWalkableAt(tpos))
            {
                neighbors.Add(GetNodeAt(tpos));
            }

            tpos = pos.Set(x + 1, y + 1);
            if (s2 && IsWalkableAt(tpos))
            {
                neighbors.Add(GetNodeAt(tpos));
            }

            tpos = pos.Set(x - 1, y + 1);
            if (s3 && IsWalkableAt(tpos))
            {
                neighbors.Add(GetNodeAt(tpos));
            }

            return neighbors;
        }
        
    }
}
