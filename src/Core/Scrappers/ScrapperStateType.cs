/*
 * Declares the two states a scrapper reports: idle or fetching data.
 */
namespace BigBoy.Core.Scrappers
{
    public enum ScrapperStateType
    {
        Idle,
        FetchingData
    }

    
}
