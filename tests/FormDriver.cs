using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SensorShow2.Tests
{
  /// <summary>Drives the program's forms as a user would, and keeps the settings file beside the test host.</summary>
  public abstract class FormDriver : IDisposable
  {
    /// <summary>Where SYRIREL.IniCtrl reads and writes the settings.</summary>
    protected static readonly string IniPath = Path.ChangeExtension(Application.ExecutablePath, ".ini");

    protected FormDriver()
    {
      File.Delete(IniPath);
    }

    public virtual void Dispose()
    {
      foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
      {
        form.Dispose();
      }
      File.Delete(IniPath);
    }

    protected static void WriteIni(params string[] lines)
    {
      File.WriteAllLines(IniPath, lines);
    }

    /// <summary>A MainForm as Program starts it, shown.</summary>
    protected static ASS.MainForm StartMainForm()
    {
      var form = new ASS.MainForm();
      form.Show();
      Application.DoEvents();
      return form;
    }

    protected static T Find<T>(Control root, string name) where T : Control
    {
      return (T)root.Controls.Find(name, true).Single();
    }

    protected static void Click(Control root, string name)
    {
      Find<Button>(root, name).PerformClick();
    }

    /// <summary>
    /// Runs an action; every modal window it opens is handed to answer (or just closed), and the
    /// text of each message box is returned in order.
    /// </summary>
    protected static List<string> Answering(Action action, Action<Form> answer = null)
    {
      var messages = new List<string>();
      var timer = new System.Windows.Forms.Timer { Interval = 50 };
      timer.Tick += (sender, e) =>
      {
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
        {
          // Mono's message box keeps its text in this field.
          FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
          if (text != null)
          {
            messages.Add((string)text.GetValue(form));
          }
          else
          {
            answer?.Invoke(form);
          }
          if (!form.IsDisposed)
          {
            form.Close();
          }
        }
      };
      timer.Start();
      try
      {
        action();
      }
      finally
      {
        timer.Dispose();
      }
      return messages;
    }

    /// <summary>Lets the forms run until the condition holds (10 s at most).</summary>
    protected static void WaitUntil(Func<bool> condition)
    {
      var watch = Stopwatch.StartNew();
      while (!condition())
      {
        Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
        Application.DoEvents();
        Thread.Sleep(10);
      }
    }
  }
}
