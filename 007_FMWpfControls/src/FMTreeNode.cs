/*
 * Value record for one popup entry with its label, description, node type and icon; the copy
 * constructor duplicates all four fields, and the completion list reads them to build items and
 * headers.
 */
namespace FMWpfControls
{
    public struct FMTreeNode
    {
        public FMTreeNode(string label, string description, FMTreeNodeType nodeType, FMTreeNodeIconType iconType)
        {
            mLabel = label;
            mDescription = description;
            mNodeType = nodeType;
            mIconType = iconType;
        }

        public FMTreeNode(FMTreeNode node)
        {
            mLabel = node.mLabel;
            mDescription = node.mDescription;
            mNodeType = node.mNodeType;
            mIconType = node.mIconType;
        }

        public FMTreeNodeType mNodeType;
        public FMTreeNodeIconType   mIconType; 
        public string mLabel; 
        public string mDescription;
    }
}
