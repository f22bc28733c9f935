// Part of the screen: the dialogs a page opens (DisplayAlert, DisplayActionSheet), shown over the app as Android shows
// them: title, message and numbered buttons. A tap on a button closes the dialog with that answer; `back` cancels it.
// Forms holds a page's dialogs back until its platform is enabled, which the renderers do for the pages they show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static partial class Screen
    {
        sealed class Dialog
        {
            public string Title, Message;
            public List<(string Text, Action Answer)> Buttons = new List<(string, Action)>();
            public Action Cancel;
        }

        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly bool dialogsHooked = HookDialogs();

        static bool HookDialogs()
        {
            MainLoop.Instance.Idling += () =>
            {
                var pages = ShownPages().Where(p => !p.IsPlatformEnabled).ToList();
                pages.ForEach(p => p.IsPlatformEnabled = true);
                return pages.Count > 0;
            };
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Screen), Page.AlertSignalName, (page, args) =>
            {
                var dialog = new Dialog { Title = args.Title, Message = args.Message, Cancel = () => args.SetResult(false) };
                if (args.Accept != null)
                    dialog.Buttons.Add((args.Accept, () => args.SetResult(true)));
                dialog.Buttons.Add((args.Cancel, dialog.Cancel));
                lock (dialogs) dialogs.Add(dialog);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(typeof(Screen), Page.ActionSheetSignalName, (page, args) =>
            {
                var dialog = new Dialog { Title = args.Title, Cancel = () => args.SetResult(args.Cancel) };
                foreach (var button in new[] { args.Destruction }.Concat(args.Buttons ?? new string[0]).Concat(new[] { args.Cancel }).Where(b => b != null))
                    dialog.Buttons.Add((button, () => args.SetResult(button)));
                lock (dialogs) dialogs.Add(dialog);
            });
            return true;
        }

        /// <summary>The open dialog as the screen's lines, or null when none is open.</summary>
        static string RenderDialog()
        {
            Dialog dialog;
            lock (dialogs) dialog = dialogs.FirstOrDefault();
            if (dialog == null)
                return null;
            var text = new StringBuilder("== (dialog) " + dialog.Title + " ==" + Environment.NewLine);
            if (!string.IsNullOrEmpty(dialog.Message))
                Add(dialog, dialog.Message);
            foreach (var button in dialog.Buttons)
                Add(dialog, "button " + button.Text, tap: () => Close(dialog, button.Answer));
            Elements = items;
            foreach (var item in items)
                text.AppendLine(item.ToString());
            return text.ToString();
        }

        /// <summary>`back` on an open dialog cancels it.</summary>
        static bool CancelDialog()
        {
            Dialog dialog;
            lock (dialogs) dialog = dialogs.FirstOrDefault();
            if (dialog != null)
                Close(dialog, dialog.Cancel);
            return dialog != null;
        }

        static void Close(Dialog dialog, Action answer)
        {
            lock (dialogs) dialogs.Remove(dialog);
            answer();
        }
    }
}
