// Stand-in for the phone's screen: prints the current page as numbered lines (no layout, no
// pixels) and carries out the typed commands a user would do by touch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing;
using ZXing.Mobile;

namespace FenleTra.Platform
{
    public class Screen
    {
        readonly List<(string Text, Action Tap, Element Element)> lines = new();
        readonly Queue<object> dialogs = new();
        Page shown;

        public Screen()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (_, a) => dialogs.Enqueue(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (_, a) => dialogs.Enqueue(a));
        }

        public bool HasDialog => dialogs.Count > 0 || scan != null;

        /// <summary>The camera: a scan waits until the user types what it reads (scan TEXT) or goes back.</summary>
        TaskCompletionSource<Result> scan;
        string scanFormats;

        public Task<Result> Camera(MobileBarcodeScanningOptions options)
        {
            scanFormats = string.Join(", ", options?.PossibleFormats ?? new List<BarcodeFormat>());
            scan = new TaskCompletionSource<Result>();
            return scan.Task;
        }

        void EndScan(Result result)
        {
            var pending = scan;
            scan = null;
            pending.SetResult(result);
        }

        /// <summary>The page the user sees: the top modal page, else the shown page of the main one.</summary>
        public Page CurrentPage => Leaf(Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() ?? Application.Current.MainPage);

        static Page Leaf(Page page) => page switch
        {
            FlyoutPage f => f.IsPresented ? f.Flyout : Leaf(f.Detail),
            NavigationPage n => Leaf(n.CurrentPage),
            _ => page,
        };

        /// <summary>Lets every page take part (alerts wait for it) and sends appearing to a newly shown page.</summary>
        public void Attach()
        {
            var app = Application.Current;
            if (app?.MainPage == null) return;
            foreach (var page in new[] { app.MainPage }.Concat(app.MainPage.Navigation.ModalStack))
                Enable(page);
            var current = CurrentPage;
            if (current != shown)
            {
                shown?.SendDisappearing();
                shown = current;
                // Appearing and disappearing are sent only when Attach runs and finds a different
                // leaf page, whereas a phone sends them as each navigation completes.
                current.SendAppearing();
            }
        }

        static void Enable(Page page)
        {
            // A phone head sets this when it builds a page's renderer. Here every page in the
            // stacks is enabled at once, whether it is shown or not.
            page.IsPlatformEnabled = true;
            if (page is FlyoutPage f) { Enable(f.Flyout); if (f.Detail != null) Enable(f.Detail); }
            if (page is NavigationPage n) foreach (var p in n.Navigation.NavigationStack) Enable(p);
        }

        public string Render()
        {
            lines.Clear();
            if (dialogs.Count > 0) return RenderDialog(dialogs.Peek());
            if (scan != null) return $"CAMERA reading {scanFormats}: type scan TEXT, or back";
            var page = CurrentPage;
            Add($"== {page.Title ?? page.GetType().Name}" + (ProgressDialog.Visible ? " (cargando)" : ""), null, page);
            foreach (var item in page.ToolbarItems)
                Add($"toolbar {item.Text ?? (item.IconImageSource as FileImageSource)?.File}", () => ((IMenuItemController)item).Activate(), item);
            if (page is ContentPage content && content.Content != null)
                Walk(content.Content, 0, null);
            return string.Join("\n", lines.Select((l, i) => $"[{i + 1}] {l.Text}"));
        }

        string RenderDialog(object dialog)
        {
            var sb = new StringBuilder();
            if (dialog is AlertArguments a)
            {
                sb.AppendLine($"ALERT {a.Title}: {a.Message}");
                foreach (var option in new[] { a.Accept, a.Cancel }.Where(o => o != null))
                    sb.AppendLine($"  answer: {option}");
            }
            else if (dialog is ActionSheetArguments s)
            {
                sb.AppendLine($"CHOOSE {s.Title}");
                foreach (var option in s.Buttons.Concat(new[] { s.Destruction, s.Cancel }).Where(o => o != null))
                    sb.AppendLine($"  answer: {option}");
            }
            return sb.ToString().TrimEnd();
        }

        void Add(string text, Action tap, Element element) => lines.Add((text, tap, element));

        static string Indent(int depth) => new string(' ', depth * 2);

        static TapGestureRecognizer Tap(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();

        static string Describe(ImageSource source) => source switch
        {
            FileImageSource f => f.File,
            UriImageSource u => u.Uri?.ToString(),
            StreamImageSource => "(picture)",
            _ => null,
        };

        /// <summary>Prints an element and what it holds; labels and pictures of a list row go into the row's summary.</summary>
        void Walk(Element element, int depth, List<string> summary)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            var pad = Indent(depth);
            var view = element as View;
            var tap = view != null ? Tap(view) : null;
            Action tapAction = tap != null ? () => tap.SendTapped(view) : null;
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText?.ToString() ?? label.Text;
                    if (string.IsNullOrEmpty(text)) return;
                    if (summary != null && tap == null) summary.Add(text);
                    else Add(pad + text, tapAction, label);
                    return;
                case Entry entry:
                    Add($"{pad}entry \"{entry.Placeholder}\": {(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}", null, entry);
                    return;
                case Editor editor:
                    Add($"{pad}editor \"{editor.Placeholder}\": {editor.Text}", null, editor);
                    return;
                case Button button:
                    Add($"{pad}button {button.Text}" + (button.IsEnabled ? "" : " (disabled)"), button.IsEnabled ? () => ((IButtonController)button).SendClicked() : null, button);
                    return;
                case Switch sw:
                    Add($"{pad}switch {(sw.IsToggled ? "on" : "off")}", null, sw);
                    return;
                case Picker picker:
                    Add($"{pad}picker \"{picker.Title}\": {(picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "")} [" + string.Join("; ", picker.Items.Select((o, i) => $"{i} {o}")) + "]", null, picker);
                    return;
                case DatePicker date:
                    Add($"{pad}date {date.Date:yyyy-MM-dd} (from {date.MinimumDate:yyyy-MM-dd})", null, date);
                    return;
                case ZXing.Net.Mobile.Forms.ZXingBarcodeImageView barcode:
                    Add($"{pad}barcode {barcode.BarcodeFormat}: {barcode.BarcodeValue}", tapAction, barcode);
                    return;
                case Image image:
                    var source = Describe(image.Source);
                    if (source == null) return;
                    if (summary != null && tap == null) summary.Add("image " + source);
                    else Add($"{pad}image {source}", tapAction, image);
                    return;
                case ImageButton imageButton:
                    Add($"{pad}button image {Describe(imageButton.Source)}", () => ((IButtonController)imageButton).SendClicked(), imageButton);
                    return;
                case WebView web:
                    Add($"{pad}web {(web.Source is UrlWebViewSource url ? url.Url : "html")}", null, web);
                    return;
                case MediaManager.Forms.VideoView video:
                    Add($"{pad}video {video.Source}", null, video);
                    return;
                case ListView list:
                    WalkList(list, depth, pad);
                    return;
                case ItemsView items:
                    WalkItems(items, depth, pad);
                    return;
            }
            if (tap != null)
            {
                var inner = new List<string>();
                var at = lines.Count;
                Add(pad + "(tap)", tapAction, element);
                foreach (var child in ((IElementController)element).LogicalChildren)
                    Walk(child, depth + 1, inner);
                lines[at] = (pad + "(tap) " + string.Join(" | ", inner), tapAction, element);
                return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                Walk(child, depth, summary);
        }

        void WalkList(ListView list, int depth, string pad)
        {
            Add($"{pad}list" + (list.IsPullToRefreshEnabled ? " (refresh)" : ""), null, list);
            var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (var i = 0; i < rows.Count; i++)
            {
                var cell = rows[i];
                var index = i;
                var summary = new List<string>();
                var at = lines.Count;
                Add("", () => list.NotifyRowTapped(index, cell), cell);
                switch (cell)
                {
                    case TextCell textCell: summary.Add(textCell.Text); break;
                    case ViewCell viewCell when viewCell.View != null: Walk(viewCell.View, depth + 2, summary); break;
                }
                lines[at] = (Indent(depth + 1) + "row " + string.Join(" | ", summary), lines[at].Tap, cell);
            }
        }

        void WalkItems(ItemsView items, int depth, string pad)
        {
            Add($"{pad}carousel", null, items);
            if (items.ItemsSource == null) return;
            foreach (var item in items.ItemsSource)
            {
                var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                if (template?.CreateContent() is not View view) continue;
                view.BindingContext = item;
                view.Parent = items;
                var summary = new List<string>();
                var at = lines.Count;
                Add("", null, view);
                Walk(view, depth + 2, summary);
                lines[at] = (Indent(depth + 1) + "item " + string.Join(" | ", summary), null, view);
            }
        }

        /// <summary>Carries out one typed command; returns what went wrong, or null.</summary>
        public string Execute(string command)
        {
            command = command.Trim();
            if (dialogs.Count > 0) return Answer(command);
            var parts = command.Split(' ', 3);
            var verb = parts[0];
            if (scan != null)
            {
                // A typed scan always comes back as PDF_417 with no raw bytes or result points,
                // whatever formats were asked for; ZXing's scanner reports what it actually
                // decoded.
                if (verb == "back") EndScan(null);
                else if (verb == "scan" && command.Length > 5) EndScan(new Result(command.Substring(5), null, null, BarcodeFormat.PDF_417));
                else return "the camera is open: scan TEXT, or back";
                return null;
            }
            try
            {
                switch (verb)
                {
                    case "back": return Back();
                    case "menu":
                        if (Application.Current.MainPage is not FlyoutPage flyout) return "no menu on this page";
                        flyout.IsPresented = true;
                        return null;
                }
                if (parts.Length < 2 || !int.TryParse(parts[1], out var n) || n < 1 || n > lines.Count)
                    return "unknown command or line number";
                var line = lines[n - 1];
                var arg = parts.Length > 2 ? parts[2] : "";
                switch (verb, line.Element)
                {
                    case ("tap", _) when line.Tap != null: line.Tap(); return null;
                    case ("type", Entry entry): entry.Text = arg; return null;
                    case ("type", Editor editor): editor.Text = arg; return null;
                    case ("pick", Picker picker): picker.SelectedIndex = int.Parse(arg); return null;
                    case ("date", DatePicker date): date.Date = DateTime.ParseExact(arg, "yyyy-MM-dd", CultureInfo.InvariantCulture); return null;
                    case ("toggle", Switch sw): sw.IsToggled = !sw.IsToggled; return null;
                    case ("refresh", ListView list) when list.IsPullToRefreshEnabled: ((IListViewController)list).SendRefreshing(); return null;
                }
                return $"cannot {verb} line {n}";
            }
            catch (System.FormatException)
            {
                return "bad value";
            }
        }

        /// <summary>
        /// Unlike the phone's back button, this pops without first giving the page a chance to
        /// handle OnBackButtonPressed.
        /// </summary>
        string Back()
        {
            var main = Application.Current.MainPage;
            if (main.Navigation.ModalStack.Count > 0) { main.Navigation.PopModalAsync(); return null; }
            if (main is FlyoutPage flyout && flyout.IsPresented) { flyout.IsPresented = false; return null; }
            var nav = main is FlyoutPage f ? f.Detail as NavigationPage : main as NavigationPage;
            if (nav == null || nav.StackDepth < 2) return "nothing to go back to";
            nav.PopAsync();
            return null;
        }

        string Answer(string answer)
        {
            var dialog = dialogs.Peek();
            if (dialog is AlertArguments a)
            {
                if (a.Accept != null && string.Equals(answer, a.Accept, StringComparison.OrdinalIgnoreCase)) a.SetResult(true);
                else if (string.Equals(answer, a.Cancel, StringComparison.OrdinalIgnoreCase)) a.SetResult(false);
                else return "answer with one of the options";
            }
            else if (dialog is ActionSheetArguments s)
            {
                var option = s.Buttons.Concat(new[] { s.Destruction, s.Cancel }).FirstOrDefault(o => string.Equals(o, answer, StringComparison.OrdinalIgnoreCase));
                if (option == null) return "answer with one of the options";
                s.SetResult(option);
            }
            dialogs.Dequeue();
            return null;
        }
    }
}
