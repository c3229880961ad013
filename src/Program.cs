using System;
using System.Windows.Forms;

namespace MiniMIPS
{
  sealed class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // Created outside the try so the catch can still save it.
      MIPSForm form = new MainForm();

      // Use this when crashes occur in Release mode for debugging purposes. It writes a file so you can (hopefully) see what the problem is
      // NB: The program will exit once the file has been written
      try
      {
        Application.Run(form);
      }
      catch (Exception)
      {
        // Writes to the current directory, then rethrows so the crash is not hidden and keeps its
        // stack trace.
        form.Save("crashsave.mips");
        throw;
      }
    }
  }
}
