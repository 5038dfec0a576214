/*
 * Wraps a PowerPoint group shape so callers reach its members as interface shapes, reading the
 * live COM collection on each access.
 */
using System;
using PowerPointMgrInterface;
using Microsoft.Office.Interop.PowerPoint;
namespace PowerPointMgr
{
    public class GroupItems : PowerPointMgrInterface.GroupItems
    {
        Shape shape;
        public GroupItems(Shape shape)
        {
            this.shape = shape;
        }

        public PowerPointMgrInterface.PowerPointShape this[int index]
        {
            get
            {
                try
                {
                    // The index goes straight to the one-based COM collection; any failure, such
                    // as an out-of-range index, yields null.
                    return new PowerPointShape(shape.GroupItems[index]);
                }
                catch (Exception)
                { 
                }
                return null;
            }
        }

        public int Count
        {
            get 
            {
                return shape.GroupItems.Count;
            }
        }
    }
}
