/*
 * Exercises the main window's checking, error navigation, file opening and database saving by
 * creating the real form and driving its private handlers and controls through reflection. Each
 * test hands a lambda to WithMainForm, which builds the form on an STA thread, rewires two events,
 * shows it and rethrows any failure on the test thread. Windows the form opens while a handler
 * runs are shut by ClosingDialogs, so a test reads their titles instead of blocking. Tests that
 * touch the database clear the station's 1990 records before and after their work, and their
 * report files in the temp directory are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using PerfoCheck.DataAccess;
using PerfoCheck.DataAccess.Models;
using PerfoCheck.Properties;
using PerfoDataModel;
using Xunit;

namespace PerfoCheck.Tests
{
    /// <summary>
    /// MainForm's jobs that need no answer from a modal dialog, driven through its handlers under
    /// Xvfb. This project does not reference System.Windows.Forms, so the form and its controls
    /// are reached by reflection. The database records are those of station Днепр (4836502,
    /// number 34504) in 1990, a year no other test uses.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Year and StationNumber are the keys DeleteTestRecords and Saved filter on, so every
        /// record the file tests create must fall under both to be found and cleaned up.
        /// </summary>
        private const int Year = 1990;
        private const int StationNumber = 34504;
        /// <summary>
        /// Its third field is the month: Saved(2) finds what this header produces, and the save
        /// test rewrites 02 to 03 so its records stay apart from the first file test's.
        /// </summary>
        private const string Header = ":::,4836502,02,1990,";
        /// <summary>
        /// MonthBuilder.Set places this text in a row; the checker must flag it, and the click test
        /// expects the editor selection to equal it exactly.
        /// </summary>
        private const string BadGroup = "=06,116,3,54,92,1,";
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Runs the test on its own STA thread with a MainForm created and shown as Program does.
        /// MainForm_Load is detached first, since it would open the test host's own command-line
        /// argument as a report; the test wires the error view to OnGotoError as MainForm_Load
        /// does.
        /// </summary>
        private static void WithMainForm(Action<object> test)
        {
            // Carries an exception out of the STA thread, since an unhandled exception there would
            // end the process instead of failing the test.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // Typed as object because the form's types are reached only by reflection; the
                    // cast to IDisposable lets using dispose it.
                    object form = new MainForm();
                    using ((IDisposable)form)
                    {
                        // Removal needs a delegate equal to the attached one; CreateDelegate over
                        // the same target and method gives one, so MainForm's own subscription is
                        // dropped.
                        Handle(form, "Load", form, "MainForm_Load", false);
                        Handle(Get(form, "ErrorView1"), "PerfoErrorClicked", form, "OnGotoError", true);
                        Call(form, "Show");
                        DoEvents();
                        test(form);
                    }
                }
                catch (Exception e)
                {
                    // Handlers reached through Call throw TargetInvocationException; unwrapping
                    // one level reports the assertion or form error itself.
                    failure = e is TargetInvocationException ? e.InnerException : e;
                }
            });
            // Windows Forms controls and dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // Rethrowing through ExceptionDispatchInfo keeps the stack trace from the form's
            // thread.
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        private static void Handle(object source, string eventName, object target, string method, bool add)
        {
            var ev = source.GetType().GetEvent(eventName);
            // All lets GetMethod find private handlers; a wrong name gives null and CreateDelegate
            // throws, failing the test.
            var handler = Delegate.CreateDelegate(ev.EventHandlerType, target, target.GetType().GetMethod(method, All));
            if (add)
                ev.AddEventHandler(source, handler);
            else
                ev.RemoveEventHandler(source, handler);
        }

        private static void DoEvents()
        {
            // Loads Application by its assembly-qualified name for lack of a compile-time
            // reference; DoEvents handles the messages Show queued before the test body runs.
            Type.GetType("System.Windows.Forms.Application, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
                .GetMethod("DoEvents").Invoke(null, null);
        }

        /// <summary>A field or property of any visibility.</summary>
        private static object Get(object target, string name)
        {
            var field = target.GetType().GetField(name, All);
            // Fields are tried first because designer controls are fields; otherwise a property
            // such as Text is read, and a name that is neither throws.
            return field != null ? field.GetValue(target) : target.GetType().GetProperty(name, All).GetValue(target);
        }

        private static void Set(object target, string name, object value)
        {
            target.GetType().GetProperty(name, All).SetValue(target, value);
        }

        /// <summary>The method of that name whose parameters take these arguments.</summary>
        private static object Call(object target, string name, params object[] args)
        {
            // Takes the first method whose parameter count matches and whose every non-null
            // argument fits its parameter type; a null argument fits any, which lets handlers get
            // a null sender.
            var method = target.GetType().GetMethods(All).First(m => m.Name == name
                && m.GetParameters().Length == args.Length
                && m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
            return method.Invoke(target, args);
        }

        /// <summary>
        /// Runs action while a timer on the form's thread closes every other window that opens
        /// (message boxes, file dialogs), and gives the titles of those it closed.
        /// </summary>
        private static List<string> ClosingDialogs(object form, Action action)
        {
            var titles = new List<string>();
            // The form's base type comes from the Windows Forms assembly, which supplies Timer and
            // Application here.
            var forms = form.GetType().BaseType.Assembly;
            var timer = (IDisposable)Activator.CreateInstance(forms.GetType("System.Windows.Forms.Timer"));
            // A Windows Forms timer ticks on the form's thread, so it also fires from the message
            // loop a modal dialog runs while action waits inside it.
            EventHandler tick = (sender, e) =>
            {
                var open = (System.Collections.IEnumerable)forms.GetType("System.Windows.Forms.Application").GetProperty("OpenForms").GetValue(null);
                // ToList copies the visible windows first, since Close changes OpenForms during
                // enumeration.
                foreach (var dialog in open.Cast<object>().Where(f => f != form && (bool)Get(f, "Visible")).ToList())
                {
                    titles.Add((string)Get(dialog, "Text"));
                    Call(dialog, "Close");
                }
            };
            timer.GetType().GetEvent("Tick").AddEventHandler(timer, tick);
            Set(timer, "Interval", 100);
            Set(timer, "Enabled", true);
            // Disposing stops the timer as soon as action returns, so only windows opened during
            // action are closed and listed.
            using (timer)
                action();
            return titles;
        }

        private static void Check(object form)
        {
            Call(form, "ButtonCheckPerfo_Click", null, EventArgs.Empty);
        }

        private static string Status(object form)
        {
            return (string)Get(Get(form, "LabelStatus"), "Text");
        }

        private static List<PerfoError> Errors(object form)
        {
            return (List<PerfoError>)Get(Get(form, "ErrorView1"), "Errors");
        }

        private static void DeleteTestRecords()
        {
            using (var session = Configurator.SessionFactory.OpenSession())
            {
                // A bulk delete of both record types, so each test starts with no records for this
                // station and year.
                session.CreateQuery("delete from PerfoInfo where Year = :year and StationNumber = :station")
                    .SetParameter("year", Year).SetParameter("station", StationNumber).ExecuteUpdate();
            }
        }

        private static IList<PerfoInfo> Saved(int month)
        {
            using (var session = Configurator.SessionFactory.OpenSession())
            {
                // Returns records of every type for the month, so counts include the Original and
                // the Last record.
                return new PerfoInfoDao(session).GetAll(Year, month, StationNumber);
            }
        }

        /// <summary>Writes the report as a station's file is written, in code page 866.</summary>
        private static string WriteReport(string text)
        {
            // A GUID name keeps concurrent runs from sharing a file.
            var path = Path.Combine(Path.GetTempPath(), "perfocheck-" + Guid.NewGuid().ToString("N") + ".txt");
            // The saved Perforation and the editor text are compared with this string, so the form
            // must decode the file with the same code page.
            File.WriteAllText(path, text, Encoding.GetEncoding(866));
            return path;
        }

        [Fact]
        public void CheckListsErrorsSetsStatusAndAnEditResetsIt()
        {
            WithMainForm(form =>
            {
                var editor = Get(form, "richTextBox1");
                // The default month passes the check, and its header names Киев, which the window
                // title then shows.
                Set(editor, "Text", new MonthBuilder().Build());
                Check(form);
                Assert.Empty(Errors(form));
                Assert.Equal(Resources.StatusOk, Status(form));
                Assert.NotNull(Get(Get(form, "LabelStatus"), "Image"));
                Assert.Equal(Resources.AppName + " - Киев", Get(form, "Text"));

                // Replacing the text turns the status to warning before any check, marking the
                // last result stale.
                Set(editor, "Text", new MonthBuilder().Set(1, 0, BadGroup).Build());
                Assert.Equal(Resources.StatusWarning, Status(form));
                Check(form);
                Assert.Contains(Errors(form), e => e.Message.EndsWith("Неправильная группа U."));
                Assert.Equal(Resources.StatusError, Status(form));

                // Even one appended space counts as an edit: status goes back to warning and the
                // listed errors are cleared.
                Call(editor, "AppendText", " ");
                Assert.Equal(Resources.StatusWarning, Status(form));
                Assert.Empty(Errors(form));

                // With the leading marker shortened the text does not parse; checking then opens
                // one window titled Ошибка and leaves the editor unchanged.
                var unparsed = new MonthBuilder().Build().Replace(":::", "::");
                Set(editor, "Text", unparsed);
                Assert.Equal(new[] { "Ошибка" }, ClosingDialogs(form, () => Check(form)));
                Assert.Equal(unparsed, Get(editor, "Text"));
            });
        }

        [Fact]
        public void ClickingAnErrorSelectsItsLine()
        {
            WithMainForm(form =>
            {
                var editor = Get(form, "richTextBox1");
                Set(editor, "Text", new MonthBuilder().Set(2, 9, BadGroup).Build());
                Check(form);
                // DomainObjectId of this single error is a one-based line number, used below as an
                // index into Lines.
                var error = Assert.Single(Errors(form));

                var errorView = Get(form, "ErrorView1");
                var list = Get(errorView, "listViewErrors");
                // Selecting the first item and calling the click handler acts as a user click,
                // which reaches OnGotoError wired in WithMainForm.
                Set(Call(Get(list, "Items"), "get_Item", 0), "Selected", true);
                Call(errorView, "listViewErrors_Click", list, EventArgs.Empty);

                Assert.Equal(BadGroup, Get(editor, "SelectedText"));
                Assert.Equal(((string[])Get(editor, "Lines"))[error.DomainObjectId - 1], Get(editor, "SelectedText"));
            });
        }

        [Fact]
        public void FileOpenedTheFirstTimeIsSavedAsOriginal()
        {
            var text = new MonthBuilder { Header = Header }.Build();
            var path = WriteReport(text);
            WithMainForm(form =>
            {
                // Deleting first removes records a failed earlier run may have left.
                DeleteTestRecords();
                try
                {
                    // Checking Киев first leaves a checked month open, so the final assertion
                    // shows that opening the file discards it.
                    Set(Get(form, "richTextBox1"), "Text", new MonthBuilder().Build());
                    Check(form);
                    Call(form, "OpenFilePerforation", path);

                    // Opening a file the database lacks stores exactly one record, of type
                    // Original.
                    var saved = Assert.Single(Saved(2));
                    Assert.Equal(PerfoInfoType.Original, saved.Type);
                    Assert.Equal("Днепр", saved.StationName);
                    Assert.Equal(text, saved.Perforation);
                    Assert.Equal(text, Get(Get(form, "richTextBox1"), "Text"));
                    // A freshly opened file is unchecked, hence warning.
                    Assert.Equal(Resources.StatusWarning, Status(form));
                    // The checked month of Киев is no longer open: no report of its errors.
                    Assert.Empty(ClosingDialogs(form, () => Call(form, "SaveAsErrorsToolStripMenuItem_Click", null, EventArgs.Empty)));
                }
                finally
                {
                    DeleteTestRecords();
                    File.Delete(path);
                }
            });
        }

        [Fact]
        public void SaveToDatabaseAddsAndThenUpdatesTheLastRecord()
        {
            var text = new MonthBuilder { Header = Header.Replace(",02,", ",03,") }.Build();
            var path = WriteReport(text);
            WithMainForm(form =>
            {
                DeleteTestRecords();
                try
                {
                    var editor = Get(form, "richTextBox1");
                    Call(form, "OpenFilePerforation", path);

                    // The first save adds a Last record beside the Original stored on opening,
                    // giving two.
                    Assert.True((bool)Call(form, "SaveCurrentInfo"));
                    Assert.Equal(2, Saved(3).Count);
                    Assert.Equal(text, Assert.Single(Saved(3), i => i.Type == PerfoInfoType.Last).Perforation);

                    // A small edit; the second save updates the Last record instead of adding one,
                    // and the Original stays as read from the file.
                    var edited = text.Replace("=03,00,", "=03,01,");
                    Set(editor, "Text", edited);
                    Assert.True((bool)Call(form, "SaveCurrentInfo"));
                    var saved = Saved(3);
                    Assert.Equal(2, saved.Count);
                    Assert.Equal(edited, Assert.Single(saved, i => i.Type == PerfoInfoType.Last).Perforation);
                    Assert.Equal(text, Assert.Single(saved, i => i.Type == PerfoInfoType.Original).Perforation);

                    // Without its ЭЭЭ text the save is refused with an Ошибка window and the Last
                    // record keeps the previous edit.
                    Set(editor, "Text", edited.Replace("ЭЭЭ", ""));
                    Assert.Equal(new[] { "Ошибка" }, ClosingDialogs(form, () => Call(form, "SaveToolStripMenuItem_Click", null, EventArgs.Empty)));
                    Assert.Equal(edited, Assert.Single(Saved(3), i => i.Type == PerfoInfoType.Last).Perforation);
                }
                finally
                {
                    // Cleans up even when an assertion fails, so the next run starts empty.
                    DeleteTestRecords();
                    File.Delete(path);
                }
            });
        }
    }
}
