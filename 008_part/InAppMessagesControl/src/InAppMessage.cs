// The in-app message UI of 008: shows the message the host asked for in a plain WPF window and tells
// the host, through IFmInAppCommunication, when its action button is clicked and when it is closed.
using System.Windows;
using System.Windows.Controls;

namespace InAppMessagesControl
{
    // What the message shows.
    public class InAppMessageInfo
    {
        public string Title { get; set; }
        public string Message { get; set; }
        // Label of the action button; none is shown when empty.
        public string ActionText { get; set; }
    }

    // The message UI's calls back to the host.
    public interface IFmInAppCommunication
    {
        void OnActionClicked();
        void OnMessageClosed();
    }

    public static class InAppMessage
    {
        // Shows the message (modeless, on the calling UI thread) and returns.
        public static void createInApp(InAppMessageInfo info, IFmInAppCommunication communication)
        {
            StackPanel panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = info.Message, TextWrapping = TextWrapping.Wrap, MaxWidth = 400 });
            Window window = new Window
            {
                Title = info.Title,
                Content = panel,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Topmost = true
            };
            if (!string.IsNullOrEmpty(info.ActionText))
            {
                Button action = new Button { Content = info.ActionText, Margin = new Thickness(0, 12, 0, 0), Padding = new Thickness(12, 2, 12, 2), HorizontalAlignment = HorizontalAlignment.Right, IsDefault = true };
                action.Click += (sender, e) => { communication.OnActionClicked(); window.Close(); };
                panel.Children.Add(action);
            }
            window.Closed += (sender, e) => communication.OnMessageClosed();
            window.Show();
        }
    }
}
