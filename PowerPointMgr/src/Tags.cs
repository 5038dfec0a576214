/*
 * Adapts the tag collection of either a slide or a shape to the interface. Each constructor sets
 * one target and leaves the other null; every member tests the slide field and otherwise uses the
 * shape, so a wrapper built from a shape works on that shape's tags.
 */
using PowerPointMgrInterface;
using Microsoft.Office.Interop.PowerPoint;
using _Slide = Microsoft.Office.Interop.PowerPoint._Slide;

namespace PowerPointMgr
{
    public class Tags : PowerPointMgrInterface.Tags
    {
        _Slide slide;
        Shape shape;
        public Tags(_Slide slide)
        {
            this.slide = slide;
        }

        public Tags(Shape shape)
        {
            this.shape = shape;
        }
        public string this[string key]
        {
            get {
                if (slide == null)
                {
                    return shape.Tags[key];
                }
                else
                {
                    return slide.Tags[key];
                }
            }
            // The setter goes through Tags.Add, the same call as Add below, so indexing and adding
            // write tags identically.
            set {
                if (slide == null)
                {
                    shape.Tags.Add(key, value);
                }
                else
                {
                    slide.Tags.Add(key, value);
                }
            }
        }

        public void Add(string key, string value)
        {
            if (slide == null)
            {
                shape.Tags.Add(key, value);
            }
            else
            {
                slide.Tags.Add(key, value);
            }
        }

        public int Count
        {
            get {
                if (slide == null)
                {
                    return shape.Tags.Count;
                }
                else
                {
                    return slide.Tags.Count;
                }
            }
        }

        public void Delete(string name)
        {
            if (slide == null)
            {
                shape.Tags.Delete(name);
            }
            else
            {
                slide.Tags.Delete(name);
            }
        }

        /// <summary>
        /// The index is one-based, like the Name lookups looped from 1 through Count in
        /// PowerPointSlide.
        /// </summary>
        public string Name(int index)
        {
            if (slide == null)
            {
                return shape.Tags.Name(index);
            }
            else
            {
                return slide.Tags.Name(index);
            }
        }
    }
}
