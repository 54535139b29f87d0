/*
 * Holds the layout numbers for creep lines: the start position, the line width and the fall and
 * pass target heights. From these it derives the start point of each line and the movement
 * vectors.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene
{
    public class GameplayMetrics
    {
        public GameplayMetrics(Vector3 creepStartPos, float lineWidth, float gateY, float fallTargetY, float passTargetY)
        {
            this.CreepStartPos = creepStartPos;
            // Start y is scaled by App.BaseLayoutRatio / App.LayoutRatio. With ratios 1.5 and 2.0,
            // a y of 400 becomes 300.
            this.CreepStartPos = new Vector3(this.CreepStartPos.x, this.CreepStartPos.y * App.BaseLayoutRatio / App.LayoutRatio, this.CreepStartPos.z);

            this.LineWidth = lineWidth;
            this.GateY = gateY;
            this.FallTargetY = fallTargetY;
            this.PassTargetY = passTargetY;
            // Vertical offset from the fall target to the pass target.
            this.PassVector = new Vector3(0, this.PassTargetY - this.FallTargetY, 0f);
        }

        public Vector3 CreepStartPos { get; protected set; }
        public float LineWidth { get; protected set; }
        public float GateY { get; protected set; }
        public float FallTargetY { get; protected set; }
        public float PassTargetY { get; protected set; }
        public Vector3 PassVector { get; protected set; }

        public Vector3 GetCreepStartPosition(int lineIndex)
        {
            return new Vector3(this.CreepStartPos.x + this.LineWidth * (float)lineIndex, this.CreepStartPos.y, this.CreepStartPos.z);
        }

        public Vector3 GetCreepFallVector(Vector3 pos)
        {
            // Vertical offset that takes pos to FallTargetY, with x and z left unchanged.
            return new Vector3(0f, this.FallTargetY - pos.y, 0f);
        }
    }
}
