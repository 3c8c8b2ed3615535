using System;
using System.Windows.Forms;

namespace OstIntegrator
{
  /// <summary>
  /// Workable Toolstrip that supports the ClickThrought property like ToolbarEx.
  /// </summary>
  public class ToolStripEx : ToolStrip
  {
    private bool clickThrough;

    /// <summary>
    /// ClickThrough property
    /// </summary>
    public bool ClickThrough
    {
      get { return clickThrough; }
      set
      {
        clickThrough = value;
      }
    }

    /// <summary>
    /// Override the windows proceedure to implement ClickThrough capabilities.
    /// </summary>
    /// <param name="m">windows message</param>
    protected override void WndProc(ref Message m)
    {
      base.WndProc(ref m);
      // After default handling, a result that would activate the window and discard the click is
      // changed to activate only. This lets the first click on an inactive window reach the
      // button.
      if (clickThrough && m.Msg == (int)NativeConstants.WM_MOUSEACTIVATE
                        && m.Result == (IntPtr)NativeConstants.MA_ACTIVATEANDEAT)
        m.Result = (IntPtr)NativeConstants.MA_ACTIVATE;
    }
  }

  /// <summary>
  /// These are Win32 mouse-activation message and result values.
  /// </summary>
  internal sealed class NativeConstants
  {
    internal const uint WM_MOUSEACTIVATE = 0x0021;
    internal const uint MA_ACTIVATE = 1;
    internal const uint MA_ACTIVATEANDEAT = 2;
    internal const uint MA_NOACTIVATE = 3;
    internal const uint MA_NOACTIVATEANDEAT = 4;

    private NativeConstants() { }
  }
}
