// Stand-in for Sage.SData.Client.WebServiceObjectCollection of the maker's SData client library: the
// entries of a resource, read with GET and posted as one batch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Sage.SData.Client
{
    public class WebServiceObjectCollection<T> : IEnumerable<T>, ISDataLoadable where T : WebServiceObject
    {
        private List<T> m_lItems = new List<T>();

        public WebServiceObjectCollection()
        {
        }

        public int Count { get { return m_lItems.Count; } }

        public void Add(T item)
        {
            m_lItems.Add(item);
        }

        /// <summary>
        /// Posts the items to the resource's $batch; each item gets the server's message for it.
        /// True when the server took every item.
        /// </summary>
        public bool Post(ISDataConnection connection)
        {
            Uri uri = new Uri(WebServiceObject.GetResourceUri(typeof(T), connection) + "/$batch");
            XDocument feed = new XDocument(new XElement(SDataFeed.Atom + "feed",
                m_lItems.Select(item => new XElement(SDataFeed.Entry, item.ToPayload()))));
            List<XElement> answers = SDataFeed.Post(uri, feed).Root.Elements(SDataFeed.Entry).ToList();
            bool bAllTaken = true;
            for (int i = 0; i < m_lItems.Count; i++)
            {
                XElement error = i < answers.Count ? answers[i].Element(SDataFeed.Error) : null;
                m_lItems[i].ErrorMessage = error == null ? String.Empty : error.Value;
                if (m_lItems[i].ErrorMessage != String.Empty)
                    bAllTaken = false;
            }
            return bAllTaken;
        }

        void ISDataLoadable.Load(ISDataConnection connection)
        {
            XDocument feed = SDataFeed.Get(WebServiceObject.GetResourceUri(typeof(T), connection));
            foreach (XElement entry in feed.Root.Elements(SDataFeed.Entry))
            {
                T item = (T)Activator.CreateInstance(typeof(T));
                item.FromPayload(entry.Element(SDataFeed.Payload));
                m_lItems.Add(item);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return m_lItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal interface ISDataLoadable
    {
        void Load(ISDataConnection connection);
    }
}
