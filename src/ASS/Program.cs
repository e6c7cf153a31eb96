/*
 * Runs MainForm as the application's message loop on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace ASS
{
  /// <summary>ﾌﾟﾛｸﾞﾗﾑ開始</summary>
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.Run(new MainForm());
    }
  }
}
