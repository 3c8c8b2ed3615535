/*
 * Lists the ways a banned program can be handled: retry, abort, or only log it.
 */
using System;
using Sage.Install.SparrowSDK;
using System.Xml.Serialization;
using Sage.Install.SparrowSDK.Libraries;


namespace Sage.Install.SparrowSDK.CoreObjects
{
    /// <summary>
    /// Banned Program Information Attributes
    /// </summary>
    [Serializable]
    public enum BANNED_PROC_HANDLING
    {
        RETRY = 0,
        ABORT = 1,
        LOG_ONLY = 2
    }
}
