// Stand-in for Sage.Windows.Forms.AOF.AgentControlExtender of the maker's Sage.Windows.Forms library.
namespace Sage.Windows.Forms.AOF
{
    public class AgentControlExtender
    {
    }
}
