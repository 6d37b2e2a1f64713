/*
 * Return type of IDCTMRepository.DecodeDRL, exposing read-only ids, anchor and type, plus Resolve
 * and a DownloadTarget call that returns a string.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMDRL
  {
    String              Id { get; }
    String              Anchor { get; }
    String              SrcObjectId { get; }
    String              TargetObjectId { get; }
    DCTM_DRL_TYPE       Type { get; }
    void                Resolve();
    String              DownloadTarget();
  }
}
