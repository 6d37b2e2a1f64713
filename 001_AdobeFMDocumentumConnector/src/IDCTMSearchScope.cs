/*
 * One search location, given as a path string plus a descendants flag, made by CreateSearchScope.
 */
namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMSearchScope
  {
    bool     SearchDescendents { get; set; }
    string   LocationPath { get; set; }
  }
}
