namespace XrayCore.Core.Services.Interface.Repository.Base
{
    /// <summary>
    /// A page to fetch: where it starts and how many items it holds. A MaxResults of -1 means no
    /// limit.
    /// </summary>
    public class RangeDetails
    {
        public int StartIndex { get; }
        public int MaxResults { get; }

        public RangeDetails(int startIndex, int maxResults)
        {
            StartIndex = startIndex;
            MaxResults = maxResults;
        }
    }
}
