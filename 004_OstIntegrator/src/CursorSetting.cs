using System.Windows.Forms;

namespace OstIntegrator
{
    /// <summary>
    /// The cursor state in force when the setting was made: the current cursor and the
    /// application's UseWaitCursor flag. Tools.RestoreCursor puts both back.
    /// </summary>
    public class CursorSetting
    {
        public Cursor m_cursor;
        public bool m_useWaitCursorState;

        public CursorSetting()
        {
            m_cursor = Cursor.Current;
            m_useWaitCursorState = Application.UseWaitCursor;
        }
    }
}
