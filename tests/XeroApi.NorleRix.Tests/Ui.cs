using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

// The forms share the settings file beside the program and the message loop of one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XeroApi.NorleRix.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: shown, with their buttons clicked, and with
    /// every window that opens answered and closed.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static string SettingsFile { get { return Path.Combine(Application.StartupPath, "XeroRep.xml"); } }

        public static T Open<T>() where T : Form, new()
        {
            T form = new T();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(Any).Single(m => m.Name == name && m.GetParameters().Length == args.Length
                && m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
            return method.Invoke(target, args);
        }

        public static T Get<T>(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name, Any);
            return (T)(field != null ? field.GetValue(target) : target.GetType().GetProperty(name, Any).GetValue(target));
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, Any).SetValue(target, value);
        }

        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Runs the action; each window that it opens is passed to answer, and each message box is
        /// closed and its text returned.
        /// </summary>
        public static List<string> Modal(Action action, Action<Form> answer = null)
        {
            List<string> messages = new List<string>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(seen.Add).ToList())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", Any);
                        if (text != null)
                        {
                            messages.Add((string)text.GetValue(form));
                            form.Close();
                        }
                        else if (answer != null)
                            answer(form);
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }

        /// <summary>
        /// Answers a save dialog with its own file name in the folder.
        /// </summary>
        public static Action<Form> SaveIn(string folder)
        {
            return dialog =>
            {
                ComboBox fileName = All(dialog).OfType<ComboBox>().First(c => c.Text.EndsWith(".csv"));
                fileName.Text = Path.Combine(folder, fileName.Text);
                All(dialog).OfType<Button>().First(b => b.Text.Contains("Save")).PerformClick();
            };
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// The code that the newest authorisation page shows.
        /// </summary>
        public static string AuthorisationCode()
        {
            FileInfo page = new DirectoryInfo(Path.GetTempPath()).GetFiles("XeroAuthorise_*.html").OrderBy(f => f.LastWriteTimeUtc).Last();
            return Regex.Match(File.ReadAllText(page.FullName), "id=\"code\">(\\d+)<").Groups[1].Value;
        }

        public static string NewFolder()
        {
            return Path.Combine(Path.GetTempPath(), "XeroTest_" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Writes the settings file for November 2013 to January 2014 and returns its output folder,
        /// which does not exist yet.
        /// </summary>
        public static string WriteSettings(string userOpt = "CIBPT", bool useTracking = false, string trackingCode = "Channel")
        {
            XeroValueObject xvo = new XeroValueObject
            {
                ConsumerKey = "key", ConsumerSecret = "secret", Delimiter = "TAB", OutputFolder = NewFolder(),
                FromDate = new DateTime(2013, 11, 20), ToDate = new DateTime(2014, 1, 5),
                UserOpt = userOpt, UseTracking = useTracking, TrackingCode = trackingCode
            };
            using (StreamWriter w = new StreamWriter(SettingsFile))
                new XmlSerializer(typeof(XeroValueObject)).Serialize(w, xvo);
            return xvo.OutputFolder;
        }

        public static string[] Lines(string file)
        {
            return File.ReadAllText(file).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        }
    }
}
