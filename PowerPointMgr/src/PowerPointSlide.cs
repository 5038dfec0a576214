/*
 * Wraps one PowerPoint slide for the interface layer: its name, tags, shape lookup, Appear
 * animations on the main timeline sequence, text read and write by shape name, a diagnostic text
 * dump and image export. The name-based searches walk the slide's shapes in collection order and
 * recurse depth first into groups, stopping at the first match. Each private get, set or info
 * helper pairs with a public entry point and calls itself for nested groups. The COM collections
 * are one-based, so the loops run from 1 through Count inclusive.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using PowerPointMgrInterface;
using Microsoft.Office.Interop.PowerPoint;
using _Slide = Microsoft.Office.Interop.PowerPoint._Slide;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace PowerPointMgr
{
    public class PowerPointSlide : PowerPointMgrInterface.PowerPointSlide
    {
        /// <summary>
        /// The underlying COM slide; every member reads or writes through it live.
        /// </summary>
        private _Slide slide;
        private Shapes shapes;

        public PowerPointSlide(_Slide slide)
        {
            this.slide = slide;
            // Built once here and reused by the Shapes property, whereas Tags builds a new wrapper
            // on each read.
            this.shapes = new Shapes(slide);
        }

        /// <summary>
        /// Exposes the raw COM slide for callers that need interop members the interface does not
        /// offer.
        /// </summary>
        public _Slide GetSlide()
        {
            return slide;
        }

        
        public PowerPointMgrInterface.Shapes Shapes
        {
            get { return shapes; }
        }

        /// <summary>
        /// Looks only at top-level shapes, because the name indexer does not search inside groups;
        /// getPageShape reaches nested shapes.
        /// </summary>
        public PowerPointMgrInterface.PowerPointShape GetShape(string name)
        {
            Shape shape = null;
            // The name indexer throws when no shape has that name, so a miss is traced and turned
            // into null.
            try
            {
                shape = slide.Shapes[name];
            }
            catch (Exception e)
            {
                Trace.WriteLine("GetShape " + name + " " + e.Message);
            }
            if (shape != null)
            {
                return new PowerPointShape(shape);
            }
            return null;
        }

        public void AddTag(String name, String value)
        {
            slide.Tags.Add(name, value);
        }

        public PowerPointMgrInterface.Tags Tags
        {
            get { return new Tags(slide); }
        }

        public string Name
        {
            get
            {
                return this.slide.Name;
            }
            set
            {
                this.slide.Name = value;
            }
        }

        /// <summary>
        /// Adds an Appear effect for the shape to the main sequence. Index -1 appends; an index
        /// past the end adds a new click step, while an index inside the sequence adds an effect
        /// that runs together with an existing one.
        /// </summary>
        public void AddAppearEffect(PowerPointMgrInterface.PowerPointShape shape, int index, string name)
        {
            Sequence seq = this.slide.TimeLine.MainSequence;
            Trace.WriteLine("AddAppearEffect " + index + "," + seq.Count + "," + name);
            if (index == -1)
            {
                // With Count 3, index -1 becomes 4, which takes the click branch below and
                // appends.
                index = seq.Count + 1;
            }
            if (index > seq.Count)
            {
                Trace.WriteLine("OnPageClick");
                // The cast requires the caller to pass this assembly's PowerPointShape; another
                // implementation of the interface throws InvalidCastException.
                seq.AddEffect(((PowerPointShape)shape).getShape(),
                        MsoAnimEffect.msoAnimEffectAppear,
                        MsoAnimateByLevel.msoAnimateLevelNone,
                        MsoAnimTriggerType.msoAnimTriggerOnPageClick,
                        index);
            }
            else
            {
                Trace.WriteLine("WithPrevious");
                // Example: Count 3, index 2. The new effect is inserted at 2, pushing the old
                // second effect to 3; moving the new one to 3 places it right after that effect,
                // so, being WithPrevious, it starts at the same moment.
                Effect effect= seq.AddEffect(((PowerPointShape)shape).getShape(),
                                        MsoAnimEffect.msoAnimEffectAppear,
                                        MsoAnimateByLevel.msoAnimateLevelNone,
                                        MsoAnimTriggerType.msoAnimTriggerWithPrevious,
                                        index);
                effect.MoveTo(index + 1);
            }
        }


        public void DeleteAllEffets()
        {
            Sequence seq = this.slide.TimeLine.MainSequence;
            // Deletes from the last effect down so removals never shift an effect not yet visited;
            // a forward loop over one-based indices would skip every other effect.
            for (int i = seq.Count; i > 0; i--)
            {
                seq[i].Delete();
            }
        }

        public void Select()
        {
            slide.Select();
        }

        public void DeleteEffet(int index)
        {
            Sequence seq = this.slide.TimeLine.MainSequence;
            // The index is one-based, and an exception from the COM indexer is not caught here.
            seq[index].Delete();
        }

        /// <summary>
        /// Builds a multi-line report: slide tags first, then each top-level shape, with groups
        /// expanded recursively.
        /// </summary>
        public string GetPageInfo()
        {
            StringBuilder info = new StringBuilder();

            for (int i = 1; i < slide.Tags.Count + 1; i++)
            {
                info.Append("Tag : " + slide.Tags.Name(i) + " : " + slide.Tags.Value(i) + "\n");
            }
            for (int i = 1; i < slide.Shapes.Count + 1; i++)
            {
                Shape shape = slide.Shapes[i];
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    getGroupInfo(info, shape);
                }
                else
                {
                    getShapeInfo(info, shape);
                }
            }
          
            return info.ToString();
        }

        /// <summary>
        /// Writes the group's own entry between START and END markers, then its members, recursing
        /// so nested groups nest their markers.
        /// </summary>
        private void getGroupInfo(StringBuilder info, Shape group)
        {
            info.Append("GROUP START " + group.Name + "\n");
            getShapeInfo(info, group);
            for (int j = 1; j < group.GroupItems.Count + 1; j++)
            {
                Shape shape = group.GroupItems[j];
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    getGroupInfo(info, shape);
                }
                else
                {
                    getShapeInfo(info, shape);
                }
            }
            info.Append("GROUP END " + group.Name + "\n");
        }

        /// <summary>
        /// Appends name and id, tags, position as top-left-width-height, type, font for shapes
        /// holding text, and line dash style.
        /// </summary>
        private void getShapeInfo(StringBuilder info, Shape sha)
        {
            info.Append(">>" + sha.Name + "(id=" + sha.Id + ")\n");
            for (int j = 1; j < sha.Tags.Count + 1; j++)
            {
                info.Append("Tag : " + sha.Tags.Name(j) + " : " + sha.Tags.Value(j) + "\n");
            }
            info.Append("Position: " + sha.Top + "-" + sha.Left + "-" + sha.Width + "-" + sha.Height + "\n");
            info.Append("Type: " + sha.Type + "\n");
            if (sha.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                
                if (sha.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    // The RGB value holds red in the low byte, then green, then blue. Example:
                    // 33023 gives red 255, green 128, blue 0.
                    int intRGBValue = sha.TextFrame.TextRange.Font.Color.RGB;
                    int red = intRGBValue % 256;  // Red.
                    int green = (intRGBValue / 256) % 256;  // Green.
                    int blue = (intRGBValue / (256 * 256)) % 256;  // Blue.
                    info.Append("Font: " + sha.TextFrame.TextRange.Font.Name + "-" + sha.TextFrame.TextRange.Font.Size + "-"
                        + red + "," + green + "," + blue
                        + "\n");
                }
                
            }
            if(sha.Line != null)
            {
                info.Append("Style: " + sha.Line.DashStyle + "\n");
            }
        }

        /// <summary>
        /// Returns the text of the first shape with this name that holds text, or null.
        /// </summary>
        public string getPageText(string shapeName)
        {
            String text = null;
            Shape shape = null;

            // Fast path: direct top-level lookup. A missing name throws and is swallowed, and a
            // match without text leaves text null; both fall through to the full search.
            try
            {
                shape = slide.Shapes[shapeName];
                if (shape != null)
                {
                    text = getShapeText(shapeName, shape);
                }
                if(text != null)
                {
                    return text;
                }
            }
            catch (Exception) { }

            // The full search also reaches shapes nested in groups, depth first in collection
            // order, so a same-named shape without text is passed over in favour of a later one
            // that has some.
            for (int i = 1; i < slide.Shapes.Count + 1; i++)
            {
                shape = slide.Shapes[i];
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    text = getGroupText(shapeName, shape);
                }
                else
                {
                    text = getShapeText(shapeName, shape);
                }
                if (text != null)
                {
                    return text;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first text found among the group's members, descending into each subgroup
        /// before moving to the next member.
        /// </summary>
        private string getGroupText(string shapeName, Shape group)
        {
            String text = null;
            for (int j = 1; j < group.GroupItems.Count + 1; j++)
            {
                Shape shape = group.GroupItems[j];
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    text = getGroupText(shapeName, shape);
                }
                else
                {
                    text = getShapeText(shapeName, shape);
                }
                if (text != null)
                {
                    return text;
                }
            }
            return null;
        }

        /// <summary>
        /// Requires an exact, case-sensitive name match and a text frame that already holds text;
        /// otherwise null.
        /// </summary>
        private string getShapeText(string shapeName, Shape sha)
        {
            if (sha.Name.Equals(shapeName))
            {
                if (sha.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (sha.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        return sha.TextFrame.TextRange.Text;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the text of the first same-named shape that already holds text, searching depth
        /// first through groups; returns false if none qualifies, including shapes whose frame is
        /// empty.
        /// </summary>
        public bool setPageText(string shapeName, string text)
        {
            for (int i = 1; i < slide.Shapes.Count + 1; i++)
            {
                Shape shape = slide.Shapes[i];
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    if (setGroupText(shapeName, shape, text))
                    {
                        return true;
                    }
                }
                else
                {
                    if (setShapeText(shapeName, shape, text))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Mirrors getGroupText but writes; a true from any member or subgroup ends the whole
        /// search.
        /// </summary>
        private bool setGroupText(string shapeName, Shape group, String text)
        {
            for (int j = 1; j < group.GroupItems.Count + 1; j++)
            {
                Shape shape = group.GroupItems[j];
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    if (setGroupText(shapeName, shape, text))
                    {
                        return true;
                    }
                }
                else
                {
                    if (setShapeText(shapeName, shape, text))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool setShapeText(string shapeName, Shape sha, string text)
        {
            // Only non-empty frames are written, so an empty frame cannot be filled through this
            // path.
            if (sha.Name.Equals(shapeName))
            {
                if (sha.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (sha.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        sha.TextFrame.TextRange.Text = text;
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Finds the first non-group shape with this name, depth first; group shapes are never
        /// matched by their own name, only searched into.
        /// </summary>
        public PowerPointMgrInterface.PowerPointShape getPageShape(string shapeName)
        {
            for (int i = 1; i < slide.Shapes.Count + 1; i++)
            {
                Shape shape = slide.Shapes[i];
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    Shape found = getGroupShape(shapeName, shape);
                    if (found != null)
                    {
                        return new PowerPointShape(found);
                    }
                }
                else
                {
                    if (shape.Name.Equals(shapeName))
                    {
                        return new PowerPointShape(shape);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the raw COM shape so the caller wraps only the final match.
        /// </summary>
        private Shape getGroupShape(string shapeName, Shape group)
        {
            for (int j = 1; j < group.GroupItems.Count + 1; j++)
            {
                Shape shape = group.GroupItems[j];
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    Shape found = getGroupShape(shapeName, shape);
                    if (found != null)
                    {
                        return found;
                    }
                }
                else
                {
                    if (shape.Name.Equals(shapeName))
                    {
                        return shape;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Exports the slide as an image, with filter naming the graphics format passed to
        /// Slide.Export and width and height the output size; any failure returns false.
        /// </summary>
        public bool SaveSlide(string path, string filter, int width, int height)
        {
            try
            {
                slide.Export(path, filter, width, height);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
