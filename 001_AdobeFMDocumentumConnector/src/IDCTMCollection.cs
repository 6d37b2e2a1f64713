/*
 * Minimal collection contract; because GetEnumerator is hidden from COM, COM clients read items
 * through Count and Get(index).
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMCollection
  {
    int Count { get; }
    void Add(Object obj);
    Object Get(int nIndex);
    [ComVisible(false)]
    IEnumerator GetEnumerator();
  }
}
