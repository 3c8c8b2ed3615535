// Stand-in for the estimating application's COM server: the records of one kind (Item, Addon) of an estimate.
namespace Interop.PEDataObj
{
    internal class PEKeyedSet : IPEKeyedSet
    {
        private readonly PEEstimate m_estimate;
        private readonly string m_recordName;

        public PEKeyedSet(PEEstimate estimate, string recordName)
        {
            m_estimate = estimate;
            m_recordName = recordName;
        }

        public int Count
        {
            get { return m_estimate.Records(m_recordName).Count; }
        }

        /// <summary>An iterator in file order (the key is not used: the file has one order).</summary>
        public IPEIterator NewIterator(short key)
        {
            return new PEIterator(m_estimate, m_recordName);
        }
    }
}
