// Stand-in for Syncfusion.Drawing.BrushInfo (third party, not used here): a background; the default paints nothing.
namespace Syncfusion.Drawing
{
    public class BrushInfo
    {
    }
}
