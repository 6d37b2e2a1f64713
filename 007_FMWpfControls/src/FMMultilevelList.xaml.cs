using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Reflection;
using System.Windows.Threading;
using System;
using ContextMenu = ActiproSoftware.Windows.Controls.Ribbon.Controls.ContextMenu;
using Menu = ActiproSoftware.Windows.Controls.Ribbon.Controls.Menu;
using Button = ActiproSoftware.Windows.Controls.Ribbon.Controls.Button;
using Separator = ActiproSoftware.Windows.Controls.Ribbon.Controls.Separator;
using SplitButton = ActiproSoftware.Windows.Controls.Ribbon.Controls.SplitButton;

namespace FMWpfControls
{
    /// <summary>
    /// Interaction logic for FMMultilevelList.xaml
    /// </summary>
    public partial class FMMultiLevelList : FMPopupMenu
    {
        public FMMultiLevelList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// x and y are applied in onContextMenuOpening as the menu's absolute screen offsets;
        /// desconly goes to the base unchanged.
        /// </summary>
        public FMMultiLevelList(double x, double y, bool desconly) : base(x, y, desconly)
        {
            InitializeComponent();            
        }

        private void onLoaded(object sender, RoutedEventArgs e)
        {
            FMWpfPopupControlHost.Focus();
            // Open the context menu here to position it properly.
            FMWpfPopupControlHost.ContextMenu.IsOpen = true;
        }

        private void onContextMenuOpening(object sender, RoutedEventArgs e)
        {
            // Together with onContextMenuClosing, this flag is true only between a close and the
            // next opening.
            mFMPopupMenuClosed = false;

            // Position the context menu.
            ContextMenu contextMenu = sender as ContextMenu;
            if (null != contextMenu)
            {
                // Cast the ContextMenu to a System ContextMenu because the ContextMenu
                // class defined in Actipro does not have settable Horizontal/Vertical offsets (or so it seems).
                ((System.Windows.Controls.ContextMenu)contextMenu).HorizontalOffset = this.x;
                ((System.Windows.Controls.ContextMenu)contextMenu).VerticalOffset = this.y;
                ((System.Windows.Controls.ContextMenu)contextMenu).Placement = System.Windows.Controls.Primitives.PlacementMode.Absolute;

                // The first element in this context menu is part of the declaration in XAML,
                // so we'll just find it via the Items collection.
                Menu myTopMenu = contextMenu.Items.GetItemAt(0) as Menu;

                // If this Menu has no items, we want to capture this event and add items to
                // it as per whatever this.Tag currently is.  This has to be done here, because a user
                // might want to build the control once, and then call FM_Control.Dispose() followed by
                // FM_Control.Show() repeatedly to quickly show this window. As such, the setup of the 
                // content can't be done in the constructor because it may only be run once.
                if (false == myTopMenu.HasItems)
                {
                    // The empty string asks the handler for the top-level entries; sub-menus pass
                    // the split button's label instead.
                    List<FMTreeNode> nodes = new List<FMTreeNode>();
                    this.getExpandedList("", ref nodes);
                    this.addItemsToMenu(myTopMenu, nodes);
                }                

                // Select first menu item.
                selectFirstMenuItem(myTopMenu);
            }            

            // Prevent this from being intercepted.
            FMWpfPopupControlHost.Focusable = false;

            // This list is cleared on every opening, so picks recorded by onExecuteCommand cover
            // only the current showing of the menu.
            this.m_labelsToBeExecuted.Clear();
        }

        /// <summary>
        /// Focuses the first entry that is a ButtonBase and passes over items that are not, such as
        /// label separators. A menu with no such entry gets no focus.
        /// </summary>
        private void selectFirstMenuItem(Menu menu)
        {
            var nItemCount = menu.Items.Count;
            for (int i = 0; i < nItemCount; ++i)
            {
                ButtonBase firstItem = menu.Items.GetItemAt(i) as ButtonBase;
                if (null != firstItem)
                {
                    setFocusInBackground(firstItem);                    
                    break;
                }
            }
        }

        /// <summary>
        /// Background priority runs the focus call after pending higher-priority dispatcher work
        /// such as layout and rendering, so a newly added item can take focus.
        /// </summary>
        public static void setFocusInBackground(UIElement el)
        {
            Action setter = () => { el.Focus(); };
            el.Dispatcher.BeginInvoke(DispatcherPriority.Background, setter);
        }

        private void onContextMenuClosing(object sender, RoutedEventArgs e)
        {
            mFMPopupMenuClosed = true;
        }

        /// <summary>
        /// Fills a sub-menu the first time it opens. Once it has items it is never refilled, so
        /// later changes from the handler do not appear in it.
        /// </summary>
        private void onPopupOpening(object sender, ActiproSoftware.Windows.CancelRoutedEventArgs e)
        {
            // We're in a SplitButton.
            SplitButton mySplitButton = sender as SplitButton;
            if (null != mySplitButton)
            {
                // Get the child menu and determine if it has items.
                // Be sure to cast the type properly.
                Menu childMenu = (Menu) mySplitButton.PopupContent;

                if (false == childMenu.HasItems)
                {
                    List<FMTreeNode> nodes = new List<FMTreeNode>();
                    // The handler uses the split button's label as the key for its children, so
                    // labels also serve as identifiers.
                    this.getExpandedList(mySplitButton.Label, ref nodes);
                    this.addItemsToMenu(childMenu, nodes);
                }
            }
        }

        private void onExecuteCommand(object sender, ExecuteRoutedEventArgs e)
        {
            // Keep track of the execution of these items.
            if (null != this.m_fmPopupMenuHandler)
            {                
                ControlBase clickedMenuItem = sender as ControlBase;
                // Inserting at index 0 keeps the newest pick first. Nothing is recorded when there
                // is no handler.
                m_labelsToBeExecuted.Insert(0, clickedMenuItem.Label);
            }
        }

        // Helper function to get the list of tree nodes.
        private void getExpandedList(string parent, ref List<FMTreeNode> items)
        {
            if (null != this.m_fmPopupMenuHandler)
            {                
                this.m_fmPopupMenuHandler.GetExpandedList(parent, ref items);
            }            
        }

        // Helper function to add items to the a menu.
        private void addItemsToMenu(Menu menu, List<FMTreeNode> items)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                FMTreeNode node = items[i];

                // Add button.
                if (FMTreeNodeType.eButton == node.mNodeType)
                {
                    Button newButton = new Button();
                    newButton.Label = node.mLabel;
                    newButton.Click += onExecuteCommand;

                    // mDescription must not be null; a zero-length description leaves the tooltip
                    // unset.
                    if (0 != node.mDescription.Length)
                        newButton.ToolTip = node.mDescription;

                    // Set icon.
                    newButton.ImageSourceSmall = this.getIconImage(node.mIconType);

                    menu.Items.Add(newButton);
                }
                // Add split button.
                else if (FMTreeNodeType.eSplitButton == node.mNodeType)
                {
                    SplitButton newSplitButton = new SplitButton();
                    newSplitButton.Label = node.mLabel;
                    Menu newMenu = new Menu();
                    // Typing a prefix moves to the entry whose Label matches.
                    newMenu.IsTextSearchEnabled = true;
                    TextSearch.SetTextPath(newMenu, "Label");
                    newSplitButton.PopupContent = newMenu;
                    newSplitButton.PopupOpening += onPopupOpening;
                    // Clicking the split button itself counts as a pick and is recorded like a
                    // plain button. Its sub-menu is filled separately through PopupOpening.
                    newSplitButton.Click += onExecuteCommand;

                    if (0 != node.mDescription.Length)
                        newSplitButton.ToolTip = node.mDescription;

                    // Set icon.
                    newSplitButton.ImageSourceSmall = this.getIconImage(node.mIconType);

                    menu.Items.Add(newSplitButton);
                }
                // Add labels.
                else if (FMTreeNodeType.eLabel == node.mNodeType)
                {
                    // A label row is a disabled separator that shows the text and has no Click
                    // handler, so it is never recorded.
                    Separator newSeperator = new Separator(node.mLabel);
                    newSeperator.IsEnabled = false;
                    menu.Items.Add(newSeperator);
                }
            }
        }

        private BitmapImage getIconImage(FMTreeNodeIconType iconType)
        {
            // Return nothing for none-specified icon bitmaps.
            BitmapImage MyBitmapImage = new BitmapImage();

            // eNoMark yields null, so the entry shows no icon.
            if (FMTreeNodeIconType.eNoMark == iconType)
                return null;

            string strIconLabel;
            switch (iconType)
            {
                // Icon types without their own case fall back to the heavy check mark.
                case FMTreeNodeIconType.eHeavyCheckMark:
                default:
                    strIconLabel = "FMWpfControls.Resources.Images.SP_HeavyCheck_Sm_N.png";
                    break;
                case FMTreeNodeIconType.eLightCheckMark:
                    strIconLabel = "FMWpfControls.Resources.Images.SP_LightCheck_Sm_N.png";
                    break;
                case FMTreeNodeIconType.eQuestionMark:
                    strIconLabel = "FMWpfControls.Resources.Images.SP_StandInElement_Sm_N.png";
                    break;
            }

            MyBitmapImage.BeginInit();
            // The name must match the full manifest name of the embedded resource; an unknown name
            // gives a null stream.
            MyBitmapImage.StreamSource = this.GetType().Assembly.GetManifestResourceStream(strIconLabel);
            MyBitmapImage.EndInit();
            return MyBitmapImage;
        }
    }
}
