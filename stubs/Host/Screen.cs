// Stands in for the Android screen: Xamarin.Forms' Android platform shows the current page and
// its dialogs, and the user's touches and keys reach the views. Here the page is text, one
// numbered line per label, input, button, switch, picker and list row, and typed commands stand
// in for the touches and keys; a drawing view's touches (the platform's InteractionEffect) are
// given as a list of points, a code the device's barcode reader reads as "scan TEXT", and a web
// page's script calls as JSON (WebView.cs). A view with a renderer (Renderers.cs) gets it when
// first shown, as the platform makes it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FieldForce.Host
{
	/// <summary>
	/// The current page as text, and the commands that act on it: tap N, type N text, draw N x,y x,y ..., cursor N position, scan TEXT, script N {json}, back, quit; while a dialog shows, a line answers it.
	/// </summary>
	public static class Screen
	{
		class Item
		{
			public VisualElement View;
			public Action Tap;
			public Action<string> Type;
			public Action<string> Draw;
			public Action<string> Script;
		}

		class Dialog
		{
			public string Text;
			public string[] Choices;
			public Action<string> Answer;
		}

		static readonly object subscriber = new object();
		static readonly List<Dialog> dialogs = new List<Dialog>();
		static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> rows = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
		static List<Item> items = new List<Item>();
		static List<string> lines = new List<string>();
		static List<Page> visible = new List<Page>();
		static string shown;

		/// <summary>
		/// Where <see cref="Refresh"/> prints the screen when it changes; null prints nothing.
		/// </summary>
		public static TextWriter Out { get; set; }

		/// <summary>
		/// The current page and the dialog over it, as text.
		/// </summary>
		public static string Text => Render();

		internal static void Subscribe()
		{
			MessagingCenter.Unsubscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName);
			MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName);
			MessagingCenter.Unsubscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName);
			MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, a) =>
				Show(a.Title, a.Message, new[] { a.Accept, a.Cancel }, answer => a.SetResult(answer != null && answer == a.Accept)));
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, a) =>
				Show(a.Title, null, a.Buttons.Concat(new[] { a.Destruction, a.Cancel }).ToArray(), a.SetResult));
			MessagingCenter.Subscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName, (page, a) =>
				Show(a.Title, $"{a.Message}\n(type the answer{(a.Placeholder == null ? "" : $", e.g. {a.Placeholder}")}; back cancels)", null, a.SetResult));
		}

		static void Show(string title, string message, string[] choices, Action<string> answer)
		{
			dialogs.Add(new Dialog { Text = $"-- {title} --" + (message == null ? "" : "\n" + message), Choices = choices?.Where(c => c != null).ToArray(), Answer = answer });
		}

		/// <summary>
		/// Prints the screen to <see cref="Out"/> if it changed since it was last printed.
		/// </summary>
		public static void Refresh()
		{
			var text = Render();
			if (text != shown)
			{
				shown = text;
				Out?.WriteLine(text + "\n");
			}
		}

		static string Render()
		{
			items = new List<Item>();
			lines = new List<string>();
			var root = Application.Current?.MainPage;
			root = root?.Navigation.ModalStack.LastOrDefault() ?? root;
			var chain = new List<Page>();
			for (var page = root; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
				chain.Add(page);
			foreach (var page in visible.Except(chain).Reverse())
				page.SendDisappearing();
			foreach (var page in chain.Except(visible))
			{
				page.IsPlatformEnabled = true;
				page.SendAppearing();
			}
			visible = chain;

			if (chain.Count > 0)
			{
				var page = chain.Last();
				lines.Add($"== {(string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title)}{(page.IsBusy ? " (busy)" : "")} ==");
				Walk(page, false);
			}
			var dialog = dialogs.LastOrDefault();
			if (dialog != null)
			{
				lines.Add(dialog.Text);
				lines.AddRange(dialog.Choices?.Select((c, i) => $"  {i + 1}) {c}") ?? Enumerable.Empty<string>());
			}
			return string.Join("\n", lines);
		}

		static void Add(Element element, string kind, string text, Action tap = null, Action<string> type = null, Action<string> draw = null, Action<string> script = null)
		{
			var view = element as VisualElement;
			items.Add(new Item { View = view, Tap = tap, Type = type, Draw = draw, Script = script });
			lines.Add($"{items.Count}. {kind}: {text}".TrimEnd() + (view?.IsEnabled == false ? " (disabled)" : (view as InputView)?.IsReadOnly == true ? " (read-only)" : ""));
		}

		/// <summary>
		/// Lists the visible views under an element. Inside a row or a tappable view, plain labels are part of its line.
		/// </summary>
		static void Walk(Element element, bool inLine)
		{
			if (element is VisualElement v)
			{
				v.IsPlatformEnabled = true;
				if (!v.IsVisible)
					return;
				Renderers.Show(v);
			}
			var tap = TapAction(element);
			switch (element)
			{
				case Label label:
					if (!inLine || tap != null)
						Add(label, "Label", LabelText(label), tap);
					return;
				case Entry entry:
					Add(entry, "Entry", $"\"{entry.Placeholder}\" {(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}", null, text => Type(entry, () =>
					{
						entry.Text = text;
						entry.SendCompleted();
					}));
					return;
				case Editor editor:
					Add(editor, "Editor", $"\"{editor.Placeholder}\" {editor.Text}", null, text => Type(editor, () =>
					{
						editor.Text = text;
						Cursor(editor, text.Length);
						editor.SendCompleted();
					}));
					return;
				case Button button:
					Add(button, "Button", button.Text, ((IButtonController)button).SendClicked);
					return;
				case Switch toggle:
					Add(toggle, "Switch", toggle.IsToggled ? "on" : "off", () => toggle.IsToggled = !toggle.IsToggled);
					return;
				case CheckBox check:
					Add(check, "CheckBox", check.IsChecked ? "[x]" : "[ ]", () => check.IsChecked = !check.IsChecked);
					return;
				case Picker picker:
					Add(picker, "Picker", $"\"{picker.Title}\" {(picker.SelectedIndex < 0 ? "" : picker.Items[picker.SelectedIndex])} ({string.Join(" | ", picker.Items.Select((s, i) => $"{i + 1} {s}"))})",
						null, text => Type(picker, () => picker.SelectedIndex = Choose(picker.Items.ToArray(), text, picker.SelectedIndex)));
					return;
				case DatePicker date:
					Add(date, "DatePicker", date.Date.ToString(date.Format), null, text => Type(date, () => date.Date = DateTime.TryParse(text, out var d) ? d : date.Date));
					return;
				case TimePicker time:
					Add(time, "TimePicker", DateTime.Today.Add(time.Time).ToString(time.Format), null, text => Type(time, () => time.Time = TimeSpan.TryParse(text, out var t) ? t : time.Time));
					return;
				case ListView list:
					var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
					for (var i = 0; i < cells.Count; i++)
					{
						var cell = cells[i];
						var index = i;
						var view = (cell as ViewCell)?.View;
						Add(list, "Row", cell is TextCell text ? $"{text.Text} {text.Detail}" : view != null ? LineText(view) : cell.BindingContext?.ToString(), () => list.NotifyRowTapped(index, cell));
						if (view != null)
							Walk(view, true);
					}
					return;
				case ItemsView list:
					Rows(list, inLine);
					return;
				case XamlControls.WebView web:
					var renderer = WebViewRenderer.For(web);
					Add(web, "WebView", renderer.Text, null, null, null, renderer.Notify);
					return;
			}
			if (InteractionEffect.GetInteractionHub(element) is IInteractionHub hub)
			{
				// The console lays nothing out, but touches are points on a view of some size: a
				// drawing view gets the width and height it asks for, else the screen's.
				if (element is View drawn && (drawn.Width <= 0 || drawn.Height <= 0))
				{
					var screen = Device.Info.ScaledScreenSize;
					drawn.Layout(new Rectangle(0, 0, drawn.WidthRequest > 0 ? drawn.WidthRequest : screen.Width, drawn.HeightRequest > 0 ? drawn.HeightRequest : screen.Height));
				}
				Add(element, hub.GetType().Name, "(draw)", null, null, points => Draw(hub, points));
			}
			if (tap != null)
			{
				Add(element, element.GetType().Name, LineText(element), tap);
				inLine = true;
			}
			foreach (var child in ((IElementController)element).LogicalChildren)
				Walk(child, inLine);
		}

		/// <summary>
		/// A CollectionView's rows: each item's view from the ItemTemplate (made once and kept while the item stays), or the item's text.
		/// </summary>
		static void Rows(ItemsView list, bool inLine)
		{
			var old = rows.GetValue(list, _ => new Dictionary<object, View>());
			var views = new Dictionary<object, View>();
			var selectable = list as SelectableItemsView;
			foreach (var item in list.ItemsSource?.Cast<object>().Where(i => i != null) ?? Enumerable.Empty<object>())
			{
				if (views.ContainsKey(item))
					continue;
				if (!old.TryGetValue(item, out var view))
				{
					var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : list.ItemTemplate;
					view = template?.CreateContent() as View;
					if (view != null)
					{
						view.BindingContext = item;
						list.AddLogicalChild(view);
					}
				}
				views[item] = view;
				Action select = null;
				if (selectable != null && selectable.SelectionMode != SelectionMode.None)
					select = () => Select(selectable, item);
				if (view == null)
					Add(list, "Row", item.ToString(), select);
				else
				{
					if (select != null)
						Add(list, "Row", LineText(view), select);
					Walk(view, inLine || select != null);
				}
			}
			foreach (var gone in old.Where(o => o.Value != null && !views.ContainsKey(o.Key)))
				list.RemoveLogicalChild(gone.Value);
			rows.AddOrUpdate(list, views);
		}

		static void Select(SelectableItemsView list, object item)
		{
			if (list.SelectionMode == SelectionMode.Single)
				list.SelectedItem = item;
			else if (!list.SelectedItems.Remove(item))
				list.SelectedItems.Add(item);
		}

		static string LabelText(Label label) => label.FormattedText?.ToString() ?? label.Text;

		/// <summary>
		/// The text of a tappable view or row: its own Text and the labels inside it, else its name.
		/// </summary>
		static string LineText(Element element)
		{
			var text = string.Join(" ", Texts(element).Where(t => !string.IsNullOrWhiteSpace(t)).Distinct());
			return text.Length > 0 ? text : element.StyleId ?? element.AutomationId;
		}

		static IEnumerable<string> Texts(Element element)
		{
			if (element is VisualElement v && !v.IsVisible)
				return Enumerable.Empty<string>();
			var own = element is Label label ? LabelText(label) : element is InputView ? null : element.GetType().GetProperties().FirstOrDefault(p => p.Name == "Text" && p.PropertyType == typeof(string))?.GetValue(element) as string;
			return new[] { own }.Concat(((IElementController)element).LogicalChildren.SelectMany(Texts));
		}

		/// <summary>
		/// What a touch on the element does: its TapGestureRecognizer, or its Command.
		/// </summary>
		static Action TapAction(Element element)
		{
			var view = element as View;
			var gesture = view?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
			if (gesture != null)
				return () => gesture.SendTapped(view);
			var properties = element.GetType().GetProperties();
			if (!(properties.FirstOrDefault(p => p.Name == "Command" && typeof(ICommand).IsAssignableFrom(p.PropertyType))?.GetValue(element) is ICommand command))
				return null;
			var parameter = properties.FirstOrDefault(p => p.Name == "CommandParameter")?.GetValue(element);
			return () =>
			{
				if (command.CanExecute(parameter))
					command.Execute(parameter);
			};
		}

		/// <summary>
		/// A finger drawn along the points ("x,y x,y ...", in the view's pixels) as the Android
		/// InteractionEffect reports it: down at the first point, moves through the others, up at
		/// the last; lifted near where it touched, it is also a tap.
		/// </summary>
		static void Draw(IInteractionHub hub, string text)
		{
			var points = text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(',')).Where(p => p.Length == 2)
				.Select(p => double.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y) ? new Model.Point(x, y) : null)
				.ToArray();
			if (points.Length == 0 || points.Contains(null))
			{
				Out?.WriteLine("Give the points as x,y x,y ...");
				return;
			}
			var first = points[0];
			var last = points[points.Length - 1];
			hub.Down(new[] { first });
			if (points.Length > 2)
				hub.Move(points.Skip(1).Take(points.Length - 2).ToArray());
			if (Math.Abs(first.X - last.X) < 20 && Math.Abs(first.Y - last.Y) < 20)
				hub.Tapped(last);
			hub.Up(points.Length > 1 ? new[] { last } : new Model.Point[0]);
		}

		/// <summary>
		/// Typing goes as on a device: the view takes the focus, gets the text and loses the focus.
		/// </summary>
		static void Type(VisualElement view, Action set)
		{
			((IElementController)view).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
			set();
			((IElementController)view).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
		}

		/// <summary>
		/// Puts the cursor of an entry or editor at position (within its text), as a touch in the
		/// text does. Xamarin.Forms' editor has no cursor: an editor with the app's
		/// EditorCursorEffect is told through it, as the Android platform effect tells it.
		/// </summary>
		static void Cursor(InputView view, int position)
		{
			position = Math.Max(0, Math.Min(position, view.Text?.Length ?? 0));
			if (view is Entry entry)
				entry.CursorPosition = position;
			else if (view.Effects.OfType<FieldForce.Effects.EditorCursorEffect>().Any())
				FieldForce.Effects.EditorCursorEffect.SetCursorPosition(view, position);
		}

		/// <summary>
		/// The index of the choice named by its text or its number from 1; <paramref name="none"/> when neither matches.
		/// </summary>
		static int Choose(string[] choices, string answer, int none = -1)
		{
			var index = Array.FindIndex(choices, c => string.Equals(c, answer, StringComparison.OrdinalIgnoreCase));
			if (index < 0 && int.TryParse(answer, out var number) && number >= 1 && number <= choices.Length)
				index = number - 1;
			return index < 0 ? none : index;
		}

		/// <summary>
		/// Runs one typed line: it answers the dialog on top, else it is a command.
		/// </summary>
		public static void Execute(string line)
		{
			line = line.Trim();
			var dialog = dialogs.LastOrDefault();
			if (dialog != null)
			{
				var index = dialog.Choices == null ? -1 : dialog.Choices.Length == 1 ? 0 : Choose(dialog.Choices, line);
				if (line == "back" || dialog.Choices == null || index >= 0)
				{
					dialogs.Remove(dialog);
					dialog.Answer(line == "back" ? null : dialog.Choices == null ? line : dialog.Choices[index]);
				}
				else
					Out?.WriteLine("Answer with a number or a button's text.");
				return;
			}

			if (line.StartsWith("scan "))
			{
				if (!Barcode.Read(line.Substring(5).Trim()))
					Out?.WriteLine("No barcode reader is on.");
				return;
			}

			Render();
			var words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			var item = words.Length > 1 && int.TryParse(words[1], out var n) && n >= 1 && n <= items.Count ? items[n - 1] : null;
			if (item?.View != null && (!item.View.IsEnabled || words[0] == "type" && (item.View as InputView)?.IsReadOnly == true))
			{
				Out?.WriteLine($"{words[1]} does not take input now.");
				return;
			}
			switch (words.FirstOrDefault())
			{
				case "tap" when item?.Tap != null:
					item.Tap();
					break;
				case "type" when item?.Type != null:
					item.Type(words.Length > 2 ? words[2] : "");
					break;
				case "cursor" when item?.View is InputView input && words.Length > 2 && int.TryParse(words[2], out var position):
					Cursor(input, position);
					break;
				case "draw" when item?.Draw != null:
					item.Draw(words.Length > 2 ? words[2] : "");
					break;
				case "script" when item?.Script != null:
					item.Script(words.Length > 2 ? words[2] : "");
					break;
				case "back":
					Back();
					break;
				case "quit":
					HostPlatform.Quitting = true;
					break;
				case "push":
					_ = Push.ReceiveAsync(line.Substring(4).Trim());
					break;
				default:
					Out?.WriteLine("Commands: tap N | type N text | draw N x,y x,y ... | cursor N position | scan TEXT | push key=value ... | script N {json} | back | quit");
					break;
			}
		}

		/// <summary>
		/// The hardware back key: the top modal page or the main page handles it; when nothing does, the app closes.
		/// </summary>
		static void Back()
		{
			var main = Application.Current?.MainPage;
			var modal = main?.Navigation.ModalStack.LastOrDefault();
			if (modal != null)
			{
				if (!modal.SendBackButtonPressed())
					main.Navigation.PopModalAsync();
			}
			else if (main == null || !main.SendBackButtonPressed())
				HostPlatform.Quitting = true;
		}
	}
}
