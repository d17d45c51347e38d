/*
 * Gives every test the same clean starting state and reflection helpers for driving frmMain. The
 * constructor wipes the licensing registry tree, the language folder and the log, and makes a
 * private temp folder. Register and Start build products and forms on top of that, and Dispose
 * closes every form started and deletes the folder. The tests share the registry, the files and
 * the environment, so parallel runs are turned off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eBridgeActivation;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eBridgeActivation.Tests
{
    /// <summary>
    /// Each test starts from no registered product, no stored setting, the shipped English
    /// language folder alone and no LicenseLog.txt. Run with MONO_IOMAP=all and a
    /// MONO_REGISTRY_PATH of its own (see README).
    /// </summary>
    public abstract class TestHost : IDisposable
    {
        protected const string Languages = "/e-BRIDGE/Licensing/languages/";
        protected static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicenseLog.txt");
        protected readonly string Dir;
        private readonly List<Form> forms = new List<Form>();

        protected TestHost()
        {
            // false means a missing tree is not an error.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\e-BRIDGE\Licensing", false);
            if (Directory.Exists(Languages))
            {
                Directory.Delete(Languages, true);
            }
            // Only the shipped English strings are put back, so languages added by one test do not
            // reach the next.
            Directory.CreateDirectory(Languages + "en");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "languages/en/strings.dtd"), Languages + "en/strings.dtd");
            File.Delete(LogFile);
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The program's paths are written with backslashes (MONO_IOMAP=all maps them).
            Dir = dir.Replace('/', '\\') + @"\";
        }

        public void Dispose()
        {
            forms.ForEach(f => f.Dispose());
            Directory.Delete(Dir.Replace('\\', '/'), true);
        }

        /// <summary>Registers a product through the product stand-in; returns its licence path.</summary>
        protected string Register(string name, string prefix, string password, int trialDays, string alias = null)
        {
            string path = Dir + name + ".lic";
            var args = new List<string> { name, prefix, path, password, trialDays.ToString() };
            if (alias != null)
            {
                args.Add(alias);
            }
            // The licensed-product program returns 0 once it has run through; only too few
            // arguments give 2.
            Assert.Equal(0, LicensedProduct.Program.Main(args.ToArray()));
            return path;
        }

        protected frmMain Start()
        {
            frmMain form = new frmMain();
            forms.Add(form);
            // The settings form the main form holds is tracked too, so Dispose closes it as well.
            forms.Add(Get<Form>(form, "configSettings"));
            form.Show();
            // Lets the form's load and show events run before the test reads it.
            Application.DoEvents();
            return form;
        }

        protected static T Get<T>(object owner, string field)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null and
            // the call throw.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static string Text(object owner, string control)
        {
            return Get<Control>(owner, control).Text;
        }

        protected static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        protected static void Click(object owner, string handler)
        {
            Call(owner, handler, owner, EventArgs.Empty);
        }

        protected static string ListedRow(frmMain form, int row)
        {
            ListViewItem item = Get<ListView>(form, "lvProducts").Items[row];
            // Joins the row's sub-item texts with |, e.g. Demo|Trial|30 days remaining.
            return string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        }

        /// <summary>Answers the next file dialog with fileName, from a timer on the dialog's loop.</summary>
        protected static void AnswerFileDialog(string fileName)
        {
            // A Windows Forms timer ticks on the UI thread, so it fires inside the modal dialog's
            // own message loop. It keeps ticking until the dialog exists, then stops itself so
            // only that one dialog is answered.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (dialog == null)
                {
                    return;
                }
                timer.Dispose();
                // Reaches into the Mono file dialog's private fields to type the name and press
                // its open or save button.
                object owner = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(owner)).Text = fileName;
                ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(owner)).PerformClick();
            };
            timer.Start();
        }

        protected static void StoreLanguage(string folder, string name, string strings)
        {
            Directory.CreateDirectory(Languages + folder);
            File.WriteAllText(Languages + folder + "/strings.dtd", strings);
            // Selects the language by storing [folder, name] under Settings\Language.
            new regUtil().createRegKey(Registry.LocalMachine, @"SOFTWARE\e-BRIDGE\Licensing", "Settings", "Language", "[" + folder + ", " + name + "]");
        }
    }
}
