// Stands in for the phone's display and touch screen: prints the shown Forms page as numbered text lines and
// takes the user's commands (tap, type, pick, toggle, swipe, refresh, back, menu) the way the Android renderers
// would deliver them; other lines go to the phone's device commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static partial class Screen
    {
        /// <summary>One numbered line of the screen and what can be done with it.</summary>
        public sealed class Item
        {
            public int Number { get; internal set; }
            public string Text { get; internal set; }
            public object Target { get; internal set; }
            public int Depth { get; internal set; }
            internal Action Tap;
            internal Action<string> Type;
            internal Action<int> Pick;
            internal Action Toggle;
            internal Action<string> Swipe;
            internal Action Refresh;

            public bool Tappable => Tap != null;

            /// <summary>"[3]* text": * can be tapped, ~ can be swiped.</summary>
            public override string ToString() => new string(' ', 2 * Depth) + "[" + Number + "]" + (Tappable ? "*" : "") + (Swipe != null ? "~" : "") + " " + Text;
        }

        static readonly List<string> notices = new List<string>();
        static List<Page> shownPages = new List<Page>();
        static List<Item> items;
        static int depth;

        static Screen()
        {
            StandIn.Phone.Shown += line => { lock (notices) notices.Add(line); };
            MainLoop.Instance.Idling += SyncAppearing;
        }

        /// <summary>The numbered lines of the last render.</summary>
        public static IReadOnlyList<Item> Elements { get; private set; } = new List<Item>();

        /// <summary>Set by `quit`.</summary>
        public static bool QuitRequested { get; internal set; }

        public static bool WaitIdle(TimeSpan? maxWait = null) => MainLoop.Instance.WaitIdle(maxWait);

        /// <summary>Waits until the app is idle, then returns what the phone showed meanwhile followed by the screen.</summary>
        public static string Show()
        {
            // Renderers made for newly shown elements may queue work (a map getting ready): then it is shown after it ran.
            string screen = null;
            for (int i = 0; i < 3 && (screen == null || MainLoop.Instance.HasWork); i++)
            {
                WaitIdle();
                screen = Render();
            }
            string shown;
            lock (notices)
            {
                shown = string.Concat(notices.Select(n => n + Environment.NewLine));
                notices.Clear();
            }
            return shown + screen;
        }

        /// <summary>Runs one command line on the main thread, waits until idle and returns what to print.</summary>
        public static string Run(string command)
        {
            var words = (command ?? "").Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0] == "show")
                return Show();
            if (words[0] == "quit")
            {
                QuitRequested = true;
                return "";
            }
            string error = null;
            MainLoop.Instance.Run(() =>
            {
                Render(); // the numbers as printed last (or as they are now, when nothing was printed yet)
                error = Execute(words, command.Trim());
            });
            return (error != null ? error + Environment.NewLine : "") + Show();
        }

        static string Execute(string[] words, string line)
        {
            switch (words[0])
            {
                case "back": Back(); return null;
                case "menu":
                    var flyout = ShownPages().OfType<FlyoutPage>().FirstOrDefault();
                    if (flyout == null)
                        return "no menu";
                    flyout.IsPresented = !flyout.IsPresented;
                    return null;
                case "tap": return With(words, 2, item => item.Tap, a => a());
                case "toggle": return With(words, 2, item => item.Toggle ?? item.Tap, a => a());
                case "refresh": return With(words, 2, item => item.Refresh, a => a());
                case "type": return With(words, 2, item => item.Type, a => a(words.Length > 2 ? words[2] : ""));
                case "swipe":
                    if (words.Length < 3 || !new[] { "left", "right", "up", "down" }.Contains(words[2].ToLowerInvariant()))
                        return "usage: swipe N left|right|up|down";
                    return With(words, 3, item => item.Swipe, a => a(words[2].ToLowerInvariant()));
                case "pick":
                    if (words.Length < 3 || !int.TryParse(words[2], out var index))
                        return "usage: pick N index";
                    return With(words, 3, item => item.Pick, a => a(index));
            }
            return StandIn.DeviceCommands.Run(line) ? null : "unknown command";
        }

        static string With<T>(string[] words, int count, Func<Item, T> action, Action<T> run) where T : Delegate
        {
            if (words.Length < count || !int.TryParse(words[1], out var n))
                return "usage: " + words[0] + " N" + (count > 2 ? " ..." : "");
            var item = Elements.FirstOrDefault(i => i.Number == n);
            if (item == null)
                return "no element " + n;
            var a = action(item);
            if (a == null)
                return "cannot " + words[0] + " " + n;
            if (item.Target is VisualElement v && !v.IsEnabled)
                return n + " is disabled";
            try
            {
                run(a);
            }
            catch (FormatException)
            {
                return "not a value for " + n + ": " + words.Last();
            }
            return null;
        }

        static void Back()
        {
            var app = Application.Current;
            if (app?.MainPage == null || CancelDialog())
                return;
            var flyout = ShownPages().OfType<FlyoutPage>().FirstOrDefault(f => f.IsPresented);
            if (flyout != null)
            {
                flyout.IsPresented = false;
                return;
            }
            var modal = Modals().LastOrDefault();
            if ((modal ?? app.MainPage).SendBackButtonPressed())
                return;
            // Without a modal, a back press that no page handles only prints a notice here; on the
            // phone it goes to the activity's default back handling, which leaves the app.
            if (modal != null)
                app.MainPage.Navigation.PopModalAsync();
            else
                StandIn.Phone.Show("[back] the app would close");
        }

        static IReadOnlyList<Page> Modals() => Application.Current.MainPage.Navigation.ModalStack;

        /// <summary>
        /// The pages on the display, outer first: the modal on top, else the main page, and the pages they show
        /// (a flyout page shows its flyout and its detail; with frontOnly the one in front).
        /// </summary>
        static List<Page> ShownPages(bool frontOnly = false)
        {
            var pages = new List<Page>();
            void Add(Page page)
            {
                if (page == null)
                    return;
                pages.Add(page);
                if (page is NavigationPage nav)
                    Add(nav.CurrentPage);
                else if (page is TabbedPage tabs)
                    Add(tabs.CurrentPage);
                else if (page is FlyoutPage flyout)
                {
                    if (!frontOnly || flyout.IsPresented)
                        Add(flyout.Flyout);
                    if (!frontOnly || !flyout.IsPresented)
                        Add(flyout.Detail);
                }
            }
            if (Application.Current?.MainPage != null)
                Add(Modals().LastOrDefault() ?? Application.Current.MainPage);
            return pages;
        }

        /// <summary>Sends Appearing / Disappearing as pages come onto and leave the display (the renderers do it on the phone).</summary>
        static bool SyncAppearing()
        {
            var now = ShownPages();
            if (now.SequenceEqual(shownPages))
                return false;
            var before = shownPages;
            shownPages = now;
            foreach (var page in Enumerable.Reverse(before).Where(p => !now.Contains(p)))
                page.SendDisappearing();
            foreach (var page in now.Where(p => !before.Contains(p)))
                page.SendAppearing();
            return true;
        }

        /// <summary>The screen as text; its numbered lines are then <see cref="Elements"/>.</summary>
        public static string Render()
        {
            items = new List<Item>();
            depth = 0;
            var dialogText = RenderDialog();
            if (dialogText != null)
                return dialogText;
            var text = new StringBuilder();
            var path = ShownPages(frontOnly: true);
            if (path.Count == 0)
                return "(nothing shown)" + Environment.NewLine;
            var page = path.Last();
            var flyout = path.OfType<FlyoutPage>().FirstOrDefault();
            bool canGoBack = Modals().Count > 0 || path.OfType<NavigationPage>().Any(n => n.CurrentPage.Navigation.NavigationStack.Count > 1);
            text.AppendLine("== " + (canGoBack ? "< " : "") + (flyout != null && !flyout.IsPresented ? "(menu) " : "") + page.Title + " ==");
            foreach (var tabs in path.OfType<TabbedPage>())
                foreach (var child in tabs.Children)
                    Add(child, "tab: " + child.Title + (child == tabs.CurrentPage ? " (shown)" : ""), tap: () => tabs.CurrentPage = child);
            foreach (var toolbarItem in path.SelectMany(p => p.ToolbarItems))
                Add(toolbarItem, "toolbar: " + toolbarItem.Text, tap: () => ((IMenuItemController)toolbarItem).Activate());
            foreach (var child in ((IElementController)page).LogicalChildren)
                Walk(child);
            Elements = items;
            foreach (var item in items)
                text.AppendLine(item.ToString());
            return text.ToString();
        }

        static Item Add(object target, string text, Action tap = null, Action<string> type = null, Action<int> pick = null, Action toggle = null)
        {
            var item = new Item { Number = items.Count + 1, Target = target, Text = text, Depth = depth, Tap = tap, Type = type, Pick = pick, Toggle = toggle };
            if (target is VisualElement v && !v.IsEnabled)
                item.Text += " (disabled)";
            items.Add(item);
            return item;
        }

        /// <summary>Adds the element's line (if it shows one), then its children one level deeper.</summary>
        static void Walk(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            var view = element as View;
            Item item = null;
            IEnumerable<Element> children = null;
            switch (element)
            {
                case Label label:
                    if (LabelText(label).Length > 0)
                        item = Add(label, LabelText(label));
                    break;
                case Entry entry:
                    // The typed text replaces Text in one step and raises no Completed, which on
                    // the phone follows the keyboard's return key; the EntryCell case below does
                    // send Completed.
                    item = Add(entry, "entry" + Quote(entry.Placeholder) + ": " + Mask(entry.Text, entry.IsPassword), type: t => entry.Text = t);
                    break;
                case Editor editor:
                    item = Add(editor, "editor" + Quote(editor.Placeholder) + ": " + editor.Text, type: t => editor.Text = t);
                    break;
                case SearchBar search:
                    // Typing into a search bar also presses its search button, which are two
                    // separate user actions on the phone.
                    item = Add(search, "search" + Quote(search.Placeholder) + ": " + search.Text, type: t => { search.Text = t; search.OnSearchButtonPressed(); });
                    break;
                case Button button:
                    item = Add(button, "button " + button.Text, tap: button.SendClicked);
                    break;
                case ImageButton imageButton:
                    item = Add(imageButton, "image button " + SourceName(imageButton.Source), tap: imageButton.SendClicked);
                    break;
                case Switch toggle:
                    item = Add(toggle, "switch " + (toggle.IsToggled ? "on" : "off"), tap: () => toggle.IsToggled = !toggle.IsToggled);
                    break;
                case CheckBox check:
                    item = Add(check, "check " + (check.IsChecked ? "[x]" : "[ ]"), tap: () => check.IsChecked = !check.IsChecked);
                    break;
                case RadioButton radio:
                    item = Add(radio, "radio " + (radio.IsChecked ? "(o) " : "( ) ") + radio.Content, tap: () => radio.IsChecked = true);
                    break;
                case Picker picker:
                    item = Add(picker, "picker" + Quote(picker.Title) + ": " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "")
                        + (picker.Items.Count > 0 ? " (" + string.Join(", ", picker.Items.Select((text, i) => i + ": " + text)) + ")" : ""),
                        pick: i => picker.SelectedIndex = i);
                    break;
                case DatePicker date:
                    item = Add(date, "date " + date.Date.ToString(date.Format), type: t => date.Date = DateTime.Parse(t));
                    break;
                case TimePicker time:
                    item = Add(time, "time " + DateTime.Today.Add(time.Time).ToString(time.Format), type: t => time.Time = TimeSpan.Parse(t));
                    break;
                case Slider slider:
                    item = Add(slider, "slider " + slider.Value + " (" + slider.Minimum + ".." + slider.Maximum + ")", type: t => slider.Value = double.Parse(t));
                    break;
                case Stepper stepper:
                    item = Add(stepper, "stepper " + stepper.Value, type: t => stepper.Value = double.Parse(t));
                    break;
                case ProgressBar progress:
                    item = Add(progress, "progress " + Math.Round(progress.Progress * 100) + "%");
                    break;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        item = Add(indicator, "(loading)");
                    break;
                case Image image:
                    if (image.Source != null)
                        item = Add(image, "image " + SourceName(image.Source));
                    break;
                case ListView list:
                    item = Add(list, "list" + (list.IsRefreshing ? " (refreshing)" : ""));
                    item.Refresh = list.IsPullToRefreshEnabled ? list.BeginRefresh : (Action)null;
                    depth++;
                    ListRows(list);
                    depth--;
                    break;
                case TableView table:
                    var model = ((ITableViewController)table).Model;
                    for (int s = 0; s < model.GetSectionCount(); s++)
                    {
                        if (!string.IsNullOrEmpty(model.GetSectionTitle(s)))
                            Add(table, "-- " + model.GetSectionTitle(s) + " --");
                        for (int r = 0; r < model.GetRowCount(s); r++)
                        {
                            int section = s, row = r;
                            CellRow(model.GetCell(s, r), () => model.RowSelected(section, row));
                        }
                    }
                    break;
                case CarouselView carousel:
                    var all = Items(carousel.ItemsSource);
                    item = Add(carousel, "carousel " + (all.Count == 0 ? "empty" : carousel.Position + 1 + "/" + all.Count));
                    // Left moves to the next item and right to the previous, clamped at both ends;
                    // the carousel's Loop setting is not read, so unlike a looping carousel on the
                    // phone, a swipe past the last item does not wrap to the first.
                    item.Swipe = d => carousel.Position = Math.Clamp(carousel.Position + (d == "left" ? 1 : d == "right" ? -1 : 0), 0, Math.Max(0, all.Count - 1));
                    children = all.Count > 0 ? new[] { ItemView(carousel, all[Math.Clamp(carousel.Position, 0, all.Count - 1)]) } : new Element[0];
                    break;
                case ItemsView itemsView:
                    item = Add(itemsView, "list");
                    depth++;
                    ItemsRows(itemsView);
                    depth--;
                    break;
                default:
                    item = MapLines(element);
                    if (item == null)
                        children = ((IElementController)element).LogicalChildren;
                    break;
            }
            if (view != null)
            {
                var tap = TapOf(view, item?.Tap);
                var swipe = SwipeOf(view);
                var refresh = view is RefreshView refreshView ? () => refreshView.IsRefreshing = true : (Action)null;
                if (item == null && (tap != null || swipe != null || refresh != null))
                    item = Add(view, view.GetType().Name + (view is RefreshView r && r.IsRefreshing ? " (refreshing)" : ""));
                if (item != null)
                {
                    item.Tap = tap;
                    item.Swipe = item.Swipe ?? swipe;
                    item.Refresh = item.Refresh ?? refresh;
                }
            }
            if (children == null)
                return;
            if (item != null)
                depth++;
            foreach (var child in children.ToList())
                Walk(child);
            if (item != null)
                depth--;
        }

        /// <summary>
        /// How a tap on the view is delivered: through its registered renderer when it has one (as on the phone),
        /// which passes what it leaves unhandled on to Forms; Forms gives it to the control's own tap (a button's
        /// click), else to the view's tap gesture recognizers.
        /// </summary>
        static Action TapOf(View view, Action own)
        {
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            var forms = own ?? (taps.Count > 0 ? () => taps.ForEach(t => t.SendTapped(view)) : (Action)null);
            return RendererTap(view, forms) ?? forms;
        }

        static Action<string> SwipeOf(View view)
        {
            var swipes = view.GestureRecognizers.OfType<SwipeGestureRecognizer>().ToList();
            if (swipes.Count > 0)
                return d =>
                {
                    var direction = (SwipeDirection)Enum.Parse(typeof(SwipeDirection), d, true);
                    foreach (var swipe in swipes.Where(s => s.Direction.HasFlag(direction)))
                        swipe.SendSwiped(view, direction);
                };
            // A control stand-in's own swipe method (SwipeCardView.InvokeSwipe(direction)).
            var method = view.GetType().GetMethods().FirstOrDefault(m => (m.Name == "Swipe" || m.Name == "InvokeSwipe") && m.GetParameters().Length == 1);
            if (method == null)
                return null;
            return d =>
            {
                var parameter = method.GetParameters()[0].ParameterType;
                method.Invoke(view, new[] { parameter.IsEnum ? Enum.Parse(parameter, d, true) : (object)d });
            };
        }

        static void ListRows(ListView list)
        {
            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (!list.IsGroupingEnabled)
            {
                for (int i = 0; i < templated.Count; i++)
                {
                    var row = i;
                    CellRow(templated[row], () => list.NotifyRowTapped(row, null));
                }
                return;
            }
            for (int g = 0; g < templated.Count; g++)
            {
                var group = templated.GetGroup(g);
                if (group.HeaderContent != null)
                    CellRow(group.HeaderContent, null);
                for (int i = 0; i < group.Count; i++)
                {
                    int groupIndex = g, row = i;
                    CellRow(group[row], () => list.NotifyRowTapped(groupIndex, row, null));
                }
            }
        }

        static void CellRow(Cell cell, Action tap)
        {
            if (!cell.IsEnabled)
                tap = null;
            switch (cell)
            {
                case TextCell text:
                    Add(cell, text.Text + (string.IsNullOrEmpty(text.Detail) ? "" : " - " + text.Detail), tap: tap);
                    break;
                case SwitchCell toggle:
                    Add(cell, "switch " + toggle.Text + ": " + (toggle.On ? "on" : "off"), tap: tap, toggle: cell.IsEnabled ? () => toggle.On = !toggle.On : (Action)null);
                    break;
                case EntryCell entry:
                    Add(cell, "entry " + entry.Label + Quote(entry.Placeholder) + ": " + entry.Text, tap: tap, type: t => { entry.Text = t; entry.SendCompleted(); });
                    break;
                case ViewCell viewCell:
                    bool row = cell.Parent is ListView;
                    if (row)
                        Add(cell, "(row)", tap: tap);
                    depth += row ? 1 : 0;
                    if (viewCell.View != null)
                        Walk(viewCell.View);
                    depth -= row ? 1 : 0;
                    break;
            }
        }

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new System.Runtime.CompilerServices.ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        static List<object> Items(IEnumerable source) => source?.Cast<object>().Where(o => o != null).ToList() ?? new List<object>();

        /// <summary>The view shown for one item: made once from the ItemTemplate with the item as BindingContext.</summary>
        static View ItemView(ItemsView itemsView, object item)
        {
            var views = itemViews.GetOrCreateValue(itemsView);
            if (views.TryGetValue(item, out var view))
                return view;
            var template = itemsView.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, itemsView) : itemsView.ItemTemplate;
            view = template?.CreateContent() as View ?? new Label { Text = item.ToString() };
            view.BindingContext = item;
            itemsView.AddLogicalChild(view);
            views[item] = view;
            return view;
        }

        static void ItemsRows(ItemsView itemsView)
        {
            var all = Items(itemsView.ItemsSource);
            if (itemViews.TryGetValue(itemsView, out var views))
                foreach (var gone in views.Keys.Where(k => !all.Contains(k)).ToList())
                {
                    itemsView.RemoveLogicalChild(views[gone]);
                    views.Remove(gone);
                }
            if (all.Count == 0)
            {
                if (itemsView.EmptyView is View emptyView)
                    Walk(emptyView);
                else if (itemsView.EmptyView != null)
                    Add(itemsView, itemsView.EmptyView.ToString());
                return;
            }
            var selectable = itemsView as SelectableItemsView;
            // Every item in the source gets its view walked, with views kept per item until the
            // item leaves the source, whereas on the phone the renderer builds views only for
            // visible rows and recycles them.
            foreach (var entry in all)
            {
                var view = ItemView(itemsView, entry);
                if (selectable == null || selectable.SelectionMode == SelectionMode.None)
                {
                    Walk(view);
                    continue;
                }
                bool selected = selectable.SelectionMode == SelectionMode.Single ? Equals(selectable.SelectedItem, entry) : selectable.SelectedItems.Contains(entry);
                Add(entry, "(item" + (selected ? ", selected)" : ")"), tap: () =>
                {
                    if (selectable.SelectionMode == SelectionMode.Single)
                        selectable.SelectedItem = entry;
                    else if (!selectable.SelectedItems.Remove(entry))
                        selectable.SelectedItems.Add(entry);
                });
                depth++;
                Walk(view);
                depth--;
            }
        }

        static string LabelText(Label label)
        {
            var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text ?? "";
            if (label.TextType == TextType.Html || label.GetType().Name.Contains("Html"))
                text = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(text, "<br\\s*/?>|</p>", " "), "<[^>]*>", ""));
            // Icon font glyphs (private use area) are shown by their code.
            text = Regex.Replace(text, "[\uE000-\uF8FF]", m => "<" + ((int)m.Value[0]).ToString("x") + ">");
            return Regex.Replace(text, "\\s*\\r?\\n\\s*", " ").Trim();
        }

        static string Quote(string placeholder) => string.IsNullOrEmpty(placeholder) ? "" : " \"" + placeholder + "\"";

        static string Mask(string text, bool password) => password ? new string('*', text?.Length ?? 0) : text;

        static string SourceName(ImageSource source)
        {
            switch (source)
            {
                case null: return "(none)";
                case FileImageSource file: return file.File;
                case UriImageSource uri: return uri.Uri?.ToString();
                case FontImageSource font: return LabelText(new Label { Text = font.Glyph });
                default: return "(" + source.GetType().Name + ")";
            }
        }
    }
}
