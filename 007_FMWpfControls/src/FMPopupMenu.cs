using System.Collections.Generic;
using System.Windows.Controls;

namespace FMWpfControls
{
    // This FMPopupMenu will in the future be used to create new popup controls other than the Catalog popup control.
    // The fucntion that any type of the popup window has to be registered through this FMPopupMenu class. This is the
    // base class for the future.
    public class FMPopupMenu : UserControl
    {
        // The handler interface corresponding to a type of popup catalog/contextmenu has to be implemented. The
        // ExpandPopupMenu should call the handler like m_fmPopupMenuHandler.GetExpandedList
        protected IFMPopupMenuHandler m_fmPopupMenuHandler;

        protected List<string>  m_labelsToBeExecuted;

        // After the popup catalog is closed, the related item will be added into the list
        protected bool mFMPopupMenuClosed;

        // Show the popup catalog at the position where current cursor is (x,y)
        protected double x, y;
        
        // Whether to only show description instead of description(label), if false, show "label (description)"
        protected bool mDesconly;

        public FMPopupMenu()
        {
            m_fmPopupMenuHandler = new FMPopupMenuHandlerImpl();
            m_labelsToBeExecuted = new List<string>();
            mFMPopupMenuClosed = true;
            x = 0;
            y = 0;
        }

        public FMPopupMenu(double x, double y, bool desconly)
        {
            m_fmPopupMenuHandler = new FMPopupMenuHandlerImpl();
            m_labelsToBeExecuted = new List<string>();
            mFMPopupMenuClosed = true;
            this.x = x;
            this.y = y;
            this.mDesconly = desconly;
        }

        public bool IsFMPopupMenuClosed()
        {
            return mFMPopupMenuClosed;
        }

        public void SetFMPopupMenuHandler(IFMPopupMenuHandler fmPopupMenuHandler)
        {
            m_fmPopupMenuHandler = fmPopupMenuHandler;
        }

        public IFMPopupMenuHandler GetFMPopupMenuHandler()
        {
            return m_fmPopupMenuHandler;
        }

       // Get the list of item that need to be execute after the popup control is closed
        public List<string> GetActionItems()
        {
            return m_labelsToBeExecuted;
        }
    }
}
