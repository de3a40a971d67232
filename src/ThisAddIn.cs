using Microsoft.Office.Interop.Excel;

namespace Excel2AccessAddIn
{
    /// <summary>
    /// What Excel loads: it is given the application at startup and hands the cells the user
    /// selects to MasterForm while a cell is being picked.
    /// </summary>
    public class ThisAddIn
    {
        public static bool MustSave = false;

        public static Application Application { get; private set; }

        public static void Startup(Application application)
        {
            Application = application;
            Application.SheetSelectionChange += Application_SheetSelectionChange;
        }

        private static void Application_SheetSelectionChange(object Sh, Range Target)
        {
            // The "Sheet:Cell" form, e.g. "Sheet1:$B$2", is what SyncForm reads back from the
            // linking sheet.
            if (MasterForm.Instance.isInitialized)
            {
                MasterForm.Instance.endToCellChooseMode(((Worksheet)Sh).Name + ":" + Target.Address, Target.Value);
            }
        }
    }
}
