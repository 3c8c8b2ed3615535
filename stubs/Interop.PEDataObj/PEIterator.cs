// Stand-in for the estimating application's COM server: an iterator whose buffer holds a copy of
// the current record; Update stores the buffer in the estimate file.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

namespace Interop.PEDataObj
{
    internal class PEIterator : IPEIterator
    {
        private readonly PEEstimate m_estimate;
        private readonly string m_recordName;
        private readonly PEXmlObject m_buffer;
        private List<XmlElement> m_records;
        private int m_index;

        public PEIterator(PEEstimate estimate, string recordName)
        {
            m_estimate = estimate;
            m_recordName = recordName;
            XmlElement empty = estimate.Root.OwnerDocument.CreateElement(recordName);
            m_buffer = recordName == "Item" ? (PEXmlObject)new PEEstItem(empty) : new PEEstimateAddon(empty);
        }

        public object Buffer
        {
            get { return m_buffer; }
        }

        public eITERATOR_CONDITION First()
        {
            m_records = m_estimate.Records(m_recordName);
            m_index = 0;
            return Load();
        }

        public eITERATOR_CONDITION Next()
        {
            if (m_records == null)
            {
                return First();
            }
            m_index++;
            return Load();
        }

        private eITERATOR_CONDITION Load()
        {
            if (m_index >= m_records.Count)
            {
                m_index = m_records.Count;
                return eITERATOR_CONDITION.ITERATOR_EOF;
            }
            m_buffer.Element = (XmlElement)m_records[m_index].Clone();
            return eITERATOR_CONDITION.ITERATOR_OK;
        }

        public void Update(object buffer)
        {
            if (m_records == null || m_index >= m_records.Count)
            {
                throw new COMException("There is no current record to update.", unchecked((int)0x80004005));
            }
            m_records[m_index] = m_estimate.Store(((PEXmlObject)buffer).Element, m_records[m_index]);
        }
    }
}
