// Stand-in for the syntax editor and its completion (IntelliPrompt) session from the third-party WPF
// control library that 007 uses. Compiles only (WPF never runs here): called members only, each type
// deriving from the nearest WPF class; what needs the library's own editor engine throws NotSupportedException.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using ActiproSoftware.Text.RegularExpressions;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
	public interface IEditorView
	{
		bool HasFocus { get; }
	}

	public class EditorDocument
	{
	}

	public class EditorSnapshotChangedEventArgs : EventArgs
	{
	}

	[ContentProperty("Document")]
	public class SyntaxEditor : System.Windows.Controls.Control
	{
		private string text = "";

		public SyntaxEditor()
		{
			ActiveView = new EditorView(this);
		}

		public EditorDocument Document { get; set; }

		public IEditorView ActiveView { get; }

		/// <summary>
		/// Text is kept in a private string that is not tied to Document, unlike the control
		/// library, where the editor's text is the text of its document.
		/// </summary>
		public string Text
		{
			get { return text; }
			set
			{
				text = value ?? "";
				DocumentTextChanged?.Invoke(this, new EditorSnapshotChangedEventArgs());
			}
		}

		public event EventHandler<EditorSnapshotChangedEventArgs> DocumentTextChanged;

		private sealed class EditorView : IEditorView
		{
			private readonly SyntaxEditor editor;

			public EditorView(SyntaxEditor editor)
			{
				this.editor = editor;
			}

			public bool HasFocus => editor.IsKeyboardFocusWithin;
		}
	}
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	public class IntelliPromptCompletionList : System.Windows.Controls.ListBox
	{
	}
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
	public interface ICompletionItem
	{
		object Tag { get; }
	}

	public interface IImageSourceProvider
	{
		ImageSource GetImageSource();
	}

	public interface ICompletionItemMatcher
	{
		string Key { get; }
	}

	[Flags]
	public enum CompletionMatchOptions
	{
		None = 0
	}

	public enum CompletionSelectionState
	{
		Selected
	}

	public class CompletionSelection
	{
		public CompletionSelection(ICompletionItem item, CompletionSelectionState state)
		{
			Item = item;
			State = state;
		}

		public ICompletionItem Item { get; }

		public CompletionSelectionState State { get; }
	}
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
	public class CompletionItem : ICompletionItem
	{
		public CompletionItem(string text, IImageSourceProvider imageSourceProvider, object tag)
		{
			Text = text;
			ImageSourceProvider = imageSourceProvider;
			Tag = tag;
		}

		public string Text { get; }

		public IImageSourceProvider ImageSourceProvider { get; }

		public object Tag { get; }
	}

	public abstract class RegexCompletionItemMatcherBase : ICompletionItemMatcher
	{
		public abstract string Key { get; }

		protected abstract Regex GetRegex(string text);
	}

	// Matches items whose text starts with the typed text.
	internal sealed class PrefixCompletionItemMatcher : RegexCompletionItemMatcherBase
	{
		public override string Key => "Prefix";

		protected override Regex GetRegex(string text)
		{
			return new Regex("^" + Regex.Escape(text), RegexOptions.IgnoreCase);
		}
	}

	public class CompletionSession
	{
		public CompletionSession()
		{
			ItemMatchers = new List<ICompletionItemMatcher> { new PrefixCompletionItemMatcher() };
			Items = new List<ICompletionItem>();
			Selection = new CompletionSelection(null, CompletionSelectionState.Selected);
		}

		public bool CanCommitWithoutPopup { get; set; }

		public CompletionMatchOptions MatchOptions { get; set; }

		public bool CanFilterUnmatchedItems { get; set; }

		public IList<ICompletionItemMatcher> ItemMatchers { get; }

		public double ControlKeyDownOpacity { get; set; }

		public IList<ICompletionItem> Items { get; }

		public CharClass CommitCharacters { get; set; }

		public CharClass AllowedCharacters { get; set; }

		public Rect? Bounds { get; protected set; }

		public CompletionSelection Selection { get; set; }

		public event EventHandler<CancelEventArgs> Closed;

		public event EventHandler Committed;

		public event EventHandler Opened;

		/// <summary>
		/// In this stub Open always throws, whereas the library's session opens its completion list
		/// in the given view.
		/// </summary>
		public void Open(IEditorView view)
		{
			throw new NotSupportedException("The completion session needs the editor engine of the control library.");
		}

		/// <summary>
		/// In this stub Reposition always throws instead of moving the open completion popup as the
		/// library does.
		/// </summary>
		public virtual void Reposition()
		{
			throw new NotSupportedException("The completion session needs the editor engine of the control library.");
		}

		protected virtual IntelliPromptCompletionList CreatePopupContent()
		{
			return new IntelliPromptCompletionList();
		}
	}
}
