// Stand-in for the error the maker's SData client library raises when a request fails.
using System;

namespace Sage.SData.Client
{
    public class SDataException : Exception
    {
        public SDataException(string strMessage, Exception inner) : base(strMessage, inner) { }
    }
}
