/*
 * Fills a caller-supplied list with a fixed set of menu nodes so the multilevel popup list can be
 * exercised without a real data source. The parent argument is ignored, so the top menu and every
 * split button's child menu receive the same entries; because that set includes a split button,
 * each opened submenu offers one more level. Nodes are appended after whatever the list already
 * holds, and FMMultiLevelList turns them into controls in that order: label nodes become disabled
 * separators, while button and split button nodes become clickable items.
 */
using System.Collections.Generic;

namespace FMWpfControls
{    
    // A test/demo implementation of IFMPopupMenuHandler.
    public class FMPopupMenuHandlerImpl : IFMPopupMenuHandler
    {
        public void GetExpandedList(string parent, ref List<FMTreeNode> nodes)
        {
            // Create a test list of all the stuff that should be in the menu and
            // put it in the passed in list
            FMTreeNode node = new FMTreeNode("\x0001paragraph:", "WTF", FMTreeNodeType.eLabel, FMTreeNodeIconType.eNoMark);
            nodes.Add(node);            
            
            // The loop body runs exactly once (i goes from 0 to 0), so each node inside it is
            // added a single time.
            for (int i = 0; i < 1; ++i)
            {
                node = new FMTreeNode("b_bodyAfterList", "WTF", FMTreeNodeType.eSplitButton, FMTreeNodeIconType.eHeavyCheckMark);                
                nodes.Add(node);

                node = new FMTreeNode("b_bodyAfterIntroList", "WTF", FMTreeNodeType.eButton, FMTreeNodeIconType.eHeavyCheckMark);                
                nodes.Add(node);

                node = new FMTreeNode("b_bodyNote", "WTF", FMTreeNodeType.eButton, FMTreeNodeIconType.eLightCheckMark);                
                nodes.Add(node);

                node = new FMTreeNode("bc_bodyCaution", "WTF", FMTreeNodeType.eButton, FMTreeNodeIconType.eQuestionMark);                
                nodes.Add(node);

                node = new FMTreeNode("\x0001character:", "WTF", FMTreeNodeType.eLabel, FMTreeNodeIconType.eNoMark);                
                nodes.Add(node);

                node = new FMTreeNode("bc_bodyIntro", "WTF", FMTreeNodeType.eButton, FMTreeNodeIconType.eQuestionMark);                
                nodes.Add(node);

                node = new FMTreeNode("codeblock", "WTF1", FMTreeNodeType.eButton, FMTreeNodeIconType.eHeavyCheckMark);                
                nodes.Add(node);

                node = new FMTreeNode("codeblock2", "WTF", FMTreeNodeType.eButton, FMTreeNodeIconType.eHeavyCheckMark);                
                nodes.Add(node);

                node = new FMTreeNode("Codeblock", "WTF1", FMTreeNodeType.eButton, FMTreeNodeIconType.eHeavyCheckMark);                
                nodes.Add(node);

                // This label repeats an earlier one exactly, as does the next Codeblock2, so the
                // menu shows several items with the same text; a click records only the label, so
                // they cannot be told apart.
                node = new FMTreeNode("codeblock2", "WTF", FMTreeNodeType.eButton, FMTreeNodeIconType.eHeavyCheckMark);                
                nodes.Add(node);

                node = new FMTreeNode("Codeblock2", "WTF", FMTreeNodeType.eButton, FMTreeNodeIconType.eHeavyCheckMark);
                nodes.Add(node);

                node = new FMTreeNode("Codeblock2", "WTF", FMTreeNodeType.eButton, FMTreeNodeIconType.eHeavyCheckMark);
                nodes.Add(node);
            }

            node = new FMTreeNode("image", "image", FMTreeNodeType.eButton, FMTreeNodeIconType.eHeavyCheckMark);            
                nodes.Add(node);
        }
    }
}
