/*
 * Result of IDCTMRepository.Search, with a MoreResults flag and a Next property returning
 * IDCTMObjects.
 */
namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMSearchResult
  {
    bool          MoreResults { get; }
    IDCTMObjects  Next { get; }
  }
}
