// Stand-in for the estimating application's COM server: the WBS values of an item (its attributes WBS1, WBS2, ...).
namespace Interop.PEDataObj
{
    internal class PEWBSValueArrayClass : PEWBSValueArray
    {
        private readonly PEEstItem m_item;

        public PEWBSValueArrayClass(PEEstItem item)
        {
            m_item = item;
        }

        public string this[int level]
        {
            get { return m_item.GetWBSValue(level); }
            set { m_item.SetWBSValue(level, value); }
        }
    }
}
