/*
 * Minimal indexed collection of untyped objects; its enumerator is marked ComVisible(false), so it
 * is not exposed to COM.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System.Collections;
    using System.Runtime.InteropServices;

    public interface ISPCollection
    {
        int Count { get; }
        void Add(object obj);
        object Get(int nIndex);
        [ComVisible(false)]
        IEnumerator GetEnumerator();
    }
}
