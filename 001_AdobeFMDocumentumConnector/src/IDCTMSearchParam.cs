/*
 * Settable inputs for IDCTMRepository.Search, created by IDCTMUtils.CreateSearchParam and ending
 * in a root expression set.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMSearchParam 
  {
    IDCTMType                 Type  { get; set; }
    bool                      IncludeHidden { get; set; }
    bool                      IncludeAllVersions { get; set; }
    bool                      IsDatabaseSearch { get; set; }
    DCTM_DATE_FORAMT          DateFormat  { get; set; }
    /// <summary>
    /// SearchScopes is an untyped IDCTMCollection; since Add takes Object, IDCTMSearchScope objects
    /// from CreateSearchScope can be added to it.
    /// </summary>
    IDCTMCollection           SearchScopes { get; set; }
    IDCTMSearchExpressionSet  RootExpression { get; set; }
    int                       ResultSetCount { get; set;}
  }
}
