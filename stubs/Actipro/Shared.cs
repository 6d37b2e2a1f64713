// Stand-in for the third-party WPF control library that 007 (FMWpfControls) uses: its shared types,
// the character classes of its text library, and the XAML namespaces that 007's markup names.
// Compiles only (WPF never runs here): called members only, each type deriving from the nearest WPF class.
using System;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/ribbon", "ActiproSoftware.Windows.Controls.Ribbon.Controls")]
[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/syntaxeditor", "ActiproSoftware.Windows.Controls.SyntaxEditor")]

namespace ActiproSoftware.Windows
{
	public class CancelRoutedEventArgs : RoutedEventArgs
	{
		public bool Cancel { get; set; }
	}
}

namespace ActiproSoftware.Text.RegularExpressions
{
	// A set of characters.
	public class CharClass
	{
		public static readonly CharClass LineTerminator = new CharClass(c => c == '\n' || c == '\r' || c == '\u0085' || c == '\u2028' || c == '\u2029');
		public static readonly CharClass All = new CharClass(c => true);

		private readonly Func<char, bool> contains;

		public CharClass() : this(c => false)
		{
		}

		private CharClass(Func<char, bool> contains)
		{
			this.contains = contains;
		}

		public bool Contains(char c)
		{
			return contains(c);
		}
	}
}
