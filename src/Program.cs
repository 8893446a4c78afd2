using System;
using System.Windows.Forms;
using System.Resources;

using H3CalcGuards.Properties;

namespace H3CalcGuards
{
    /// <summary>
    /// Entry point; the single form holds all application state.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new H3CalcGuardsForm());
        }
    }
}
