using System.Collections.Generic;

namespace FMWpfControls
{    
    // "Interfaces" that can be imple
    // mented on a per project basis.
    public interface IFMPopupMenuHandler
    {
        /// <summary>
        /// Append entries to nodes. parent is empty for the top level and otherwise a split
        /// button's label.
        /// </summary>
        void GetExpandedList(string parent, ref List<FMTreeNode> nodes);
    }
    
    // A tree node has a name for the icon that is used for an icon source.
    public enum FMTreeNodeIconType
    {
        /// <summary>
        /// Gives no icon; values without a case get the heavy check mark.
        /// </summary>
        eNoMark,
        eHeavyCheckMark,
        eLightCheckMark,
        eQuestionMark
    }

    public enum FMTreeNodeType
    {
        eButton,
        eSplitButton,
        eLabel
    }
}
