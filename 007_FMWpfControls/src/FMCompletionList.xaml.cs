/*
 * Builds a searchable completion popup from the handler's node list and records which entries the
 * user commits. When the control loads it opens its outer popup, focuses the search editor, and
 * starts an IntelliPrompt completion session on it. Button and split-button nodes become
 * completion items, and label nodes supply the catalog header text and the minimum width. Widths
 * and header placement follow the session bounds after opening and after each text change. Each
 * commit pushes the item's label to the front of the shared action list, which callers read
 * through GetActionItems once IsFMPopupMenuClosed reports true.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using System.Windows.Media.Imaging;

using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives;
using ActiproSoftware.Text.RegularExpressions;
using ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace FMWpfControls
{
    public partial class FMCompletionList : FMPopupMenu
    {
        /// <summary>
        /// Created anew on each OpenSession and null before that, which is why the commit and
        /// text-change handlers check it.
        /// </summary>
        private MyCompletetionSession session;

        public FMCompletionList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor stores the position and the desconly flag, so mDesconly is set
        /// before any items are built.
        /// </summary>
        public FMCompletionList(double x, double y, bool desconly)
            : base(x, y, desconly)
        {
            try {
              InitializeComponent();
            }
            catch (Exception)
            {
            }
        }

        private void Outerhost_Loaded(object sender, RoutedEventArgs e)
        {
            OuterPopup.IsOpen = true;
        }

        /// <summary>
        /// The session needs the editor's active view, so it is only started once focus has
        /// actually reached the search box.
        /// </summary>
        private void OuterPopup_Opened(object sender, EventArgs e)
        {
            SearchBox.Focus();
            if (SearchBox.ActiveView.HasFocus)
              OpenSession();
        }

        private void OpenSession()
        {
            // Cleared here and set again by whichever close path fires, so IsFMPopupMenuClosed
            // reads false while the popup is in use.
            mFMPopupMenuClosed = false;

            List<FMTreeNode> items = new List<FMTreeNode>();
            // An empty parent string requests the top-level list from the handler; the list stays
            // empty when no handler is set.
            getExpandedList("", ref items);
            double minwidth = getMinimumWidth(items);
            session = new MyCompletetionSession(minwidth);

            if (session != null)
            {
                session.CanCommitWithoutPopup = false;
                session.MatchOptions = CompletionMatchOptions.None;
                session.CanFilterUnmatchedItems = true;
                // Inserted at index 1 so the word-start matcher runs alongside the session's
                // existing matchers rather than replacing them.
                session.ItemMatchers.Insert(1, new MyPrefixBasedMaching());
                session.ControlKeyDownOpacity = 1.0;
                session.Closed+=new EventHandler<System.ComponentModel.CancelEventArgs>(onSessionClosing);
                session.Committed+=new EventHandler(onSessionCommit);
                session.Opened+=new EventHandler(onSessionOpened);
                int count = addItemsToMenu(session, items);
                if (count > 0)
                {
                    // Only a line terminator commits, and all characters are allowed while typing,
                    // so spaces and punctuation filter the list instead of committing.
                    session.CommitCharacters = CharClass.LineTerminator;
                    session.AllowedCharacters = CharClass.All;
                    session.Open(SearchBox.ActiveView);
                    if (session.Bounds != null)
                    {
                        Rect rect = (Rect)session.Bounds;
                        // The search box and both header borders take the list's width, and the
                        // host and popup get 5 extra so the list fits inside them.
                        SearchBox.Width = CatalogBorder.Width = CatalogBorder1.Width = rect.Width;
                        CatalogHost.Width = OuterPopup.Width = rect.Width + 5;
                        // A negative top means the list bounds sit above their origin; one of the
                        // two headers is hidden so that a single header shows, on the side given
                        // by the bounds.
                        if (rect.Top < 0)
                        {
                            CatalogBorder.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            CatalogBorder1.Visibility = Visibility.Hidden;
                        }
                        selectFirstMenuItem();
                        // Writing a zero-width space and then clearing it makes two text changes
                        // even though the box ends empty.
                        SearchBox.Text = "\u200B";
                        SearchBox.Text = "";
                        SearchBox.Focus();
                    }
                }
                else
                {
                    // With nothing selectable, only the header is shown, at the label's minimum
                    // width, and the popup closes on an outside click or on any key press.
                    SearchBox.Visibility = Visibility.Hidden;
                    DefaultText.Visibility = Visibility.Hidden;
                    CatalogBorder1.Visibility = Visibility.Hidden;
                    CatalogBorder.Width = CatalogBorder1.Width = minwidth;
                    CatalogHost.Width = OuterPopup.Width = minwidth+5;
                    OuterPopup.StaysOpen = false ;
                    OuterPopup.KeyDown += new System.Windows.Input.KeyEventHandler(onOuterPopupKeyDown);
                    OuterPopup.Closed += new System.EventHandler(onOuterPopupClosed);
                }
            }
            // Runs after the session has opened, so the action list starts empty for this popup.
            m_labelsToBeExecuted.Clear();
        }

        private void selectFirstMenuItem()
        {
            // Marks the session's current item as fully selected, so Enter commits it without
            // first moving through the list.
            if (session.Selection.Item != null)
                session.Selection = new CompletionSelection(session.Selection.Item, CompletionSelectionState.Selected);
        }

        private void onSessionOpened(object sender, EventArgs e)
        {
            // Raises the list's minimum width from the label-based value to the width the session
            // actually measured.
            session.completionlist.MinWidth = session.Bounds.Value.Width;
        }

        /// <summary>
        /// Closing the completion session also closes the outer popup, so the whole control goes
        /// away together.
        /// </summary>
        private void onSessionClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OuterPopup.IsOpen = false;
            mFMPopupMenuClosed = true;
        }

        private void onOuterPopupClosed(object sender, EventArgs e)
        {
            mFMPopupMenuClosed = true;
        }

        private void onOuterPopupKeyDown(object sender, EventArgs e)
        {
            OuterPopup.IsOpen = false;
            mFMPopupMenuClosed = true;
        }

        private void onSessionCommit(object sender, EventArgs e)
        {
            if (session != null )
            {
                CompletionSelection selection = session.Selection;
                if (selection != null)
                {
                    ICompletionItem item=session.Selection.Item;
                    if (item != null )
                    {
                       // The Tag holds the node label, not the display text, so description-only
                       // and "label (description)" items report the same value; inserting at 0
                       // puts the latest commit first.
                       string label = (string)item.Tag;
                       m_labelsToBeExecuted.Insert(0,label);
                    }
                }
            }
        }

        private void getExpandedList(string parent, ref List<FMTreeNode> items)
        {
            if (m_fmPopupMenuHandler != null)
                m_fmPopupMenuHandler.GetExpandedList(parent, ref items);
        }

        /// <summary>
        /// Returns the number of selectable items; label nodes are not counted and only set the
        /// header text, so the last label seen wins.
        /// </summary>
        private int addItemsToMenu(CompletionSession session, List<FMTreeNode> items)
        {
            char white = '\u200b';
            int count = 0;
            for (int i = 0; i < items.Count; i++)
            {
                FMTreeNode node = items[i];
                if (FMTreeNodeType.eButton == node.mNodeType || FMTreeNodeType.eSplitButton == node.mNodeType)
                {
                    if (node.mDescription.Length != 0)
                    {
                        if (mDesconly)
                            session.Items.Add(new CompletionItem(node.mDescription, new MyIImageSourceProvider(node.mIconType), node.mLabel));
                        else
                            session.Items.Add(new CompletionItem(node.mLabel + " (" + white + node.mDescription + ")", new MyIImageSourceProvider(node.mIconType), node.mLabel));
                    }
                    else
                    {
                        session.Items.Add(new CompletionItem(node.mLabel, new MyIImageSourceProvider(node.mIconType), node.mLabel));
                    }
                    count++;
                }
                else if (FMTreeNodeType.eLabel == node.mNodeType)
                {
                    CatalogType.Text = node.mLabel;
                    CatalogType1.Text = node.mLabel;
                }
            }
            return count;
        }

        /// <summary>
        /// Measures only the first label node in the header's font and adds both side margins, with
        /// a floor of 150. For example, a 120-wide label with a left margin of 10 gives 140, which
        /// becomes 150.
        /// </summary>
        private double getMinimumWidth(List<FMTreeNode> items)
        {
            double width=0;
            for (int i = 0; i < items.Count; i++)
            {
                FMTreeNode node = items[i];
                if (FMTreeNodeType.eLabel == node.mNodeType)
                {
                    FormattedText text = new FormattedText(node.mLabel,
                                                           System.Globalization.CultureInfo.CurrentUICulture,
                                                           FlowDirection.LeftToRight,
                                                           new Typeface(CatalogType.FontFamily, CatalogType.FontStyle,CatalogType.FontWeight,CatalogType.FontStretch),
                                                           CatalogType.FontSize,
                                                           CatalogType.Foreground);
                    width = text.Width + 2 * CatalogType.Margin.Left; 
                    break;
                }
            }
            width = width < 150 ? 150 : width;
            return width;
        }

        private void onSearchTextChanged(object sender, EditorSnapshotChangedEventArgs e)
        {
            if (session != null)
            {
                if (session.Bounds != null)
                {
                    Rect rect = (Rect)session.Bounds;
                    // Width is only rewritten when the filtered list changed size, which avoids
                    // needless layout passes.
                    if (rect.Width != SearchBox.Width)
                    {
                        SearchBox.Width = CatalogBorder.Width =CatalogBorder1.Width = rect.Width;
                        CatalogHost.Width = OuterPopup.Width = rect.Width + 5;
                    }
                 
                    if ( rect.Top < 0 )
                    {
                        CatalogBorder.Visibility = Visibility.Hidden;
                        CatalogBorder1.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        CatalogBorder.Visibility = Visibility.Visible;
                        CatalogBorder1.Visibility = Visibility.Hidden;
                    }
                }
            }
            // Shows the placeholder text again whenever the search text becomes empty.
            if (SearchBox.Text == "" && DefaultText != null)
                DefaultText.Visibility = Visibility.Visible;
        }

        private void SearchBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Any key pressed in the search box hides the placeholder; onSearchTextChanged shows
            // it again once the text is empty.
            if (DefaultText.Visibility == Visibility.Visible )
                  DefaultText.Visibility = Visibility.Hidden;            
        }
    }

    /// <summary>
    /// Supplies the icon of a completion item from the node's icon type, decoding the first frame
    /// of an embedded PNG.
    /// </summary>
    internal class MyIImageSourceProvider : IImageSourceProvider
    {
        private FMTreeNodeIconType iconType;
        public MyIImageSourceProvider(FMTreeNodeIconType type)
        {
            iconType = type;
        }

        public ImageSource GetImageSource()
        {
            // No-mark items get no image at all.
            if (FMTreeNodeIconType.eNoMark == iconType)
                return null;

            string name = "FMWpfControls.Resources.Images.SP_StandInElement_Sm_N.png";
            switch(iconType)
            {
              case FMTreeNodeIconType.eLightCheckMark:
                name = "FMWpfControls.Resources.Images.SP_LightCheck_Sm_N.png";
                break;
              case FMTreeNodeIconType.eQuestionMark:
                name = "FMWpfControls.Resources.Images.SP_StandInElement_Sm_N.png";
                break;
              case FMTreeNodeIconType.eHeavyCheckMark:
              // Heavy check marks and any unlisted icon type share the heavy check image.
              default:
                name = "FMWpfControls.Resources.Images.SP_HeavyCheck_Sm_N.png";
                break;
            }
            
            Stream stream = GetType().Assembly.GetManifestResourceStream(name);
            if (stream != null)
            {
                PngBitmapDecoder pngBitmapDecoder = new PngBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                return pngBitmapDecoder.Frames[0];
            }
            // A missing resource yields no image rather than an error.
            return null;
        }

    }

    /// <summary>
    /// A completion session that keeps the list where it first opened and starts the list at a
    /// given minimum width.
    /// </summary>
    internal class MyCompletetionSession : CompletionSession
    {
        private double minWidth;
        /// <summary>
        /// Holds no value until CreatePopupContent runs; onSessionOpened then widens it to the
        /// measured bounds.
        /// </summary>
        public IntelliPromptCompletionList completionlist;
        public MyCompletetionSession(double minwidth)
        {
            minWidth = minwidth;
        }
        /// <summary>
        /// Left empty so the list is not moved after it opens.
        /// </summary>
        public override void Reposition()
        {
          // Don't reposition
        }

        protected override IntelliPromptCompletionList CreatePopupContent()
        {
              completionlist = base.CreatePopupContent();
              completionlist.MinWidth = minWidth;
              return completionlist;
        }
    }

    internal class MyPrefixBasedMaching : ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.RegexCompletionItemMatcherBase
    {
        protected override Regex GetRegex(string text)
        {
            return new Regex(string.Format(@"[\ |\u200b]({0})", Regex.Escape(text)),
                             RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        public override string Key
        {
            get{
                  return null;
               }
        }
    }
}
