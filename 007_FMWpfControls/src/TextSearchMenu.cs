using System.Linq;
using System.Windows;
using System.Windows.Input;

using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives;

namespace FMWpfControls
{
    public class TextSearchMenu : Menu
    {
        public TextSearchMenu()
        {
            // Add support for keyboard searching through the drop-down items
            this.IsTextSearchEnabled = true;
            System.Windows.Controls.TextSearch.SetTextPath(this, "Label");
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Don't process if already handled
            if (!e.Handled)
            {
                switch (e.Key)
                {
                    // The right arrow key should allow a submenu to be opened if present
                    case Key.Right:
                        break;

                    // The up and down arrow keys should allow the drop-down items to be moved
                    case Key.Up:
                    case Key.Down:
                        MenuItem menuItem = e.OriginalSource as MenuItem;
                        if (menuItem != null)
                        {
                            // Get the button
                            ButtonBase baseButton = menuItem.Content as ButtonBase;
                            if (baseButton != null)
                            {
                                // Give the button focus
                                baseButton.Focus();

                                // Request focus in the direction to go
                                baseButton.MoveFocus(new TraversalRequest(
                                    (e.Key == Key.Down) ? FocusNavigationDirection.Next : FocusNavigationDirection.Up));

                                // Indicate the event was handled
                                e.Handled = true;
                            }
                        }
                        break;
                        
                    // Pressing the enter key should simulate the element being clicked
                    case Key.Return :
                        MenuItem mi = e.OriginalSource as MenuItem;
                        if (mi != null)
                        {
                            ButtonBase button = mi.Content as ButtonBase;
                            if (button != null)
                            {
                                // Prepare for a click event 
                                button.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Directly));
                                e.Handled = true;
                            }
                        }
                        break;
                }
            }

            // Continue the KeyDown event
            base.OnKeyDown(e);
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            UIElement oe = e.OriginalSource as UIElement;

            // Don't change the original source if it is this object (prevents infinite loop)
            if ((oe != null) && (oe != this))
            {
                // Get the container from the item
                DependencyObject container = base.ItemContainerGenerator.ContainerFromItem(oe);

                // If a container was found, raise the event with the OriginalSource altered
                if (container != null)
                {
                    // Create a new argument
                    TextCompositionEventArgs args = new TextCompositionEventArgs(e.Device, e.TextComposition);

                    // Copy the event over
                    args.RoutedEvent = e.RoutedEvent;

                    // Change the source
                    args.Source = container;

                    // Raise the event manually
                    base.OnTextInput(args);
                    return;
                }
            }

            // Process all other events normally 
            base.OnTextInput(e);
        }
    }
}
