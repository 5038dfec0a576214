/*
 * Adapts PowerPoint animation settings to the PowerPointMgrInterface contract, backed by either a
 * single shape or a shape range picked at construction. Every property reads or writes the COM
 * AnimationSettings object of whichever target was given, testing the shape field first and
 * otherwise using the range. Values are translated between Office enums such as MsoTriState and
 * PpAdvanceMode and the interface's own bool and enum types, so callers of the interface get back
 * the interface's types rather than Office ones.
 */
using Microsoft.Office.Interop.PowerPoint;
using PowerPointMgrInterface;

namespace PowerPointMgr
{
  public class AnimationSettings: PowerPointMgrInterface.AnimationSettings
  {
    /// <summary>
    /// Only one of these two fields is assigned, depending on the constructor used; every member
    /// tests shape for null and otherwise uses shapeRange.
    /// </summary>
    Microsoft.Office.Interop.PowerPoint.Shape shape;
    Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange;

    public AnimationSettings(Microsoft.Office.Interop.PowerPoint.Shape shape)
    {
      this.shape = shape;
    }

    public AnimationSettings(Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange)
    {
      this.shapeRange = shapeRange;
    }

    public bool Animate
    {
      get
      {
        // Only msoTrue reads as true; msoFalse, and a mixed state where the shapes of a range
        // disagree, both read as false.
        if (shape != null)
        {
          if (shape.AnimationSettings.Animate == Microsoft.Office.Core.MsoTriState.msoTrue)
            return true;
          else
            return false;
        }
        else
        {
          if (shapeRange.AnimationSettings.Animate == Microsoft.Office.Core.MsoTriState.msoTrue)
            return true;
          else
            return false;
        }
      }
      set
      {
        // The bool is mapped onto the two definite MsoTriState values, so the mixed state is never
        // written.
        if (shape != null)
        {
          if (value == true)
            shape.AnimationSettings.Animate = Microsoft.Office.Core.MsoTriState.msoTrue;
          else
            shape.AnimationSettings.Animate = Microsoft.Office.Core.MsoTriState.msoFalse;
        }
        else
        {
          if (value == true)
            shapeRange.AnimationSettings.Animate = Microsoft.Office.Core.MsoTriState.msoTrue;
          else
            shapeRange.AnimationSettings.Animate = Microsoft.Office.Core.MsoTriState.msoFalse;
        }
      }
    }

    /// <summary>
    /// AnimationOrder and AdvanceTime pass their values straight to and from the COM object with no
    /// conversion or range check, unlike the enum-backed properties.
    /// </summary>
    public int AnimationOrder
    {
      get
      {
        if (shape != null)
          return shape.AnimationSettings.AnimationOrder;
        else
          return shapeRange.AnimationSettings.AnimationOrder;
      }
      set
      {
        if (shape != null)
          shape.AnimationSettings.AnimationOrder = value;
        else
          shapeRange.AnimationSettings.AnimationOrder = value;
      }
    }

    public PowerPointMgrInterface.AdvanceMode AdvanceMode
    {
      get
      {
        // Click and time are mapped by name; any other value, such as the mixed value a range
        // reports when its shapes differ, becomes ppAdvanceModeMixed.
        if (shape != null)
        {
          if (shape.AnimationSettings.AdvanceMode == PpAdvanceMode.ppAdvanceOnClick)
            return PowerPointMgrInterface.AdvanceMode.ppAdvanceOnClick;
          else if (shape.AnimationSettings.AdvanceMode == PpAdvanceMode.ppAdvanceOnTime)
            return PowerPointMgrInterface.AdvanceMode.ppAdvanceOnTime;
          else
            return PowerPointMgrInterface.AdvanceMode.ppAdvanceModeMixed;
        }
        else
        {
          if (shapeRange.AnimationSettings.AdvanceMode == PpAdvanceMode.ppAdvanceOnClick)
            return PowerPointMgrInterface.AdvanceMode.ppAdvanceOnClick;
          else if (shapeRange.AnimationSettings.AdvanceMode == PpAdvanceMode.ppAdvanceOnTime)
            return PowerPointMgrInterface.AdvanceMode.ppAdvanceOnTime;
          else
            return PowerPointMgrInterface.AdvanceMode.ppAdvanceModeMixed;
        }
      }
      set
      {
        if (shape != null)
        {
          if (value == PowerPointMgrInterface.AdvanceMode.ppAdvanceOnClick)
            shape.AnimationSettings.AdvanceMode = PpAdvanceMode.ppAdvanceOnClick;
          
        }
        else
        {
          if (value == PowerPointMgrInterface.AdvanceMode.ppAdvanceOnClick)
            shapeRange.AnimationSettings.AdvanceMode = PpAdvanceMode.ppAdvanceOnClick;
        }
      }
    }

    public float AdvanceTime
    {
      get
      {
        if (shape != null)
          return shape.AnimationSettings.AdvanceTime;
        else
          return shapeRange.AnimationSettings.AdvanceTime;
      }
      set
      {
        if (shape != null)
          shape.AnimationSettings.AdvanceTime = value;
        else
          shapeRange.AnimationSettings.AdvanceTime = value;
      }
    }

    public PowerPointMgrInterface.EntryEffect EntryEffect
    {
      get
      {
        // Only ppEffectAppear is recognised; every other PowerPoint entry effect is reported as
        // ppEffectMixed.
        if (shape != null)
        {
          if (shape.AnimationSettings.EntryEffect == PpEntryEffect.ppEffectAppear)
            return PowerPointMgrInterface.EntryEffect.ppEffectAppear;
          else
            return PowerPointMgrInterface.EntryEffect.ppEffectMixed;
        }
        else
        {
          if (shapeRange.AnimationSettings.EntryEffect == PpEntryEffect.ppEffectAppear)
            return PowerPointMgrInterface.EntryEffect.ppEffectAppear;
          else
            return PowerPointMgrInterface.EntryEffect.ppEffectMixed;
        }
      }
      set
      {
        if (shape != null)
        {
          if (value == PowerPointMgrInterface.EntryEffect.ppEffectAppear)
            shape.AnimationSettings.EntryEffect = PpEntryEffect.ppEffectAppear;
        }
        else
        {
          if (value == PowerPointMgrInterface.EntryEffect.ppEffectAppear)
            shapeRange.AnimationSettings.EntryEffect = PpEntryEffect.ppEffectAppear;
        }
      }
    }
  }
}
