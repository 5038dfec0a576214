/*
 * Adapts a PowerPoint ShapeRange to the interface, exposing its count and building a new
 * AnimationSettings wrapper over the same range on each read.
 */
using PowerPointMgrInterface;
using Microsoft.Office.Interop.PowerPoint;
namespace PowerPointMgr
{
    public class PowerPointShapeRange : PowerPointMgrInterface.PowerPointShapeRange
    {
        ShapeRange shapeRange;
        public PowerPointShapeRange(ShapeRange shapeRange)
        {
            this.shapeRange = shapeRange;
        }

        /// <summary>
        /// The integer count is widened to float here.
        /// </summary>
        public float Count { get { return shapeRange.Count; } }

        public PowerPointMgrInterface.AnimationSettings AnimationSettings
        {
            get 
            {
                return new AnimationSettings(shapeRange);
            }
        }
    }
}
