// Stand-in for the ribbon menus and buttons of the third-party WPF control library that 007 uses.
// Compiles only (WPF never runs here): called members only, each type deriving from the nearest WPF class.
using System;
using System.Windows;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives;

namespace ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives
{
	public class ControlBase : System.Windows.Controls.Control
	{
		public string Label { get; set; }
	}

	public class ButtonBase : ControlBase
	{
		public ImageSource ImageSourceSmall { get; set; }

		public event EventHandler<ExecuteRoutedEventArgs> Click;

		public void RaiseClickEvent(ExecuteRoutedEventArgs e)
		{
			Click?.Invoke(this, e);
		}
	}
}

namespace ActiproSoftware.Windows.Controls.Ribbon.Controls
{
	public enum ExecuteReason
	{
		Directly
	}

	public class ExecuteRoutedEventArgs : RoutedEventArgs
	{
		public ExecuteRoutedEventArgs(ExecuteReason reason)
		{
			Reason = reason;
		}

		public ExecuteReason Reason { get; }
	}

	public class Button : ButtonBase
	{
	}

	public class SplitButton : ButtonBase
	{
		public object PopupContent { get; set; }

		public event EventHandler<CancelRoutedEventArgs> PopupOpening;
	}

	public class Separator : System.Windows.Controls.Separator
	{
		public Separator(string label)
		{
			Label = label;
		}

		public string Label { get; }
	}

	// The container of each entry of a Menu: the entry is its Content.
	public class MenuItem : System.Windows.Controls.ContentControl
	{
	}

	public class Menu : System.Windows.Controls.ItemsControl
	{
		protected override DependencyObject GetContainerForItemOverride()
		{
			return new MenuItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is MenuItem;
		}
	}

	public class ContextMenu : System.Windows.Controls.ContextMenu
	{
	}
}
