namespace OstIntegrator
{
    /// <summary>
    /// Severity sent with each ProgressMessage so the receiver can choose how to show it.
    /// </summary>
    public enum MessageType
    {
        informtion,
        warning,
        error
    }

    /// <summary>
    /// A delegate for OST Integration progress messages.
    /// The type is passed along with the message.
    /// </summary>
    public delegate void ProgressMessage(string message, MessageType messageType);
}
