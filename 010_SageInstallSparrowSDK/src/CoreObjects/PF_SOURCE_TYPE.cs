/*
 * Enumerates where a source can come from: embedded, local, or over the network.
 */
using System;
using Sage.Install.SparrowSDK.Libraries;
using Sage.Install.SparrowSDK;

namespace Sage.Install.SparrowSDK.CoreObjects
{
    [Serializable]
    public enum PF_SOURCE_TYPE
    {
        EMBEDDED = 1,
        LOCAL = 2,
        NETWORK = 3,
    }
}
