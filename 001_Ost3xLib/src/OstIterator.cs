namespace Ost3xLib
{
    /// <summary>
    /// Iterator handed out by OstBidClass.CreateIterator; the bid members take it back to know
    /// which bid or item they act on. Callers only pass it on.
    /// </summary>
    public interface OstIterator
    {
    }
}
