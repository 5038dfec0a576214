// Stand-in for the Office core type library (office.dll, Microsoft.Office.Core): PowerPoint cannot
// run here. Only the enums the PowerPoint wrapper PowerPointMgr uses; msoTrue = -1 as in Office.
namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoFalse = 0, msoTrue = -1 }

    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1, msoTextOrientationVerticalFarEast = 4 }

    public enum MsoAutoShapeType { msoShapeRectangle = 1, msoShapeOval = 9, msoShapeFlowchartDelay = 74, msoShapeActionButtonCustom = 125 }

    public enum MsoShapeType { msoAutoShape = 1, msoChart = 3, msoEmbeddedOLEObject = 7, msoGroup = 6, msoPicture = 13, msoMedia = 16, msoTextBox = 17 }

    public enum MsoVerticalAnchor { msoAnchorTop = 1, msoAnchorMiddle = 3, msoAnchorBottom = 4 }

    public enum MsoLineDashStyle { msoLineSolid = 1 }

    public enum XlChartType
    {
        xlColumnClustered = 51, xl3DColumnClustered = 54, xl3DBarClustered = 60, xl3DPie = -4102, xlPie = 5,
        xl3DBarStacked = 61, xlBarClustered = 57, xlBarStacked = 58, xl3DColumnStacked = 55, xlPieExploded = 69,
        xlBubble = 15, xlXYScatter = -4169, xlLine = 4, xlCylinderBarStacked = 96, xlCylinderCol = 98,
        xlCylinderColClustered = 92, xl3DArea = -4098, xlConeColClustered = 99
    }
}
