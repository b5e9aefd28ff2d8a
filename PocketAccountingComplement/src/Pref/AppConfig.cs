using System.Windows.Forms;
using PocketAccountingComplement.Const;

namespace PocketAccountingComplement.Pref
{
    /// <summary>
    /// This class is to save and acces app config information.
    /// </summary>
    class AppConfig
    {
        /// <summary>
        /// This method gets currency ID from app settings.
        /// </summary>
        /// <returns>Currency Unit ID</returns>
        public static string getCurrency()
        {
            // The indexer throws if no setting with this name exists, so the key constant must
            // match a name defined in the settings. A stored non-string value makes the cast
            // throw, while a null value is returned as null.
            return (string)PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPref_Currency];
        }
        /// <summary>
        /// This method sets the currency into app settings.
        /// </summary>
        /// <param name="strCurrency"></param>
        public static void saveCurrency(string strCurrency)
        {
            // The change is in memory only until commitPref is called, so callers must commit
            // after a batch of saves.
            PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPref_Currency] = strCurrency;
        }
        /// <summary>
        /// this method saves pref infomation
        /// </summary>
        public static void commitPref()
        {
            // Only this call writes the values to disk; every save method before it changes only
            // the in-memory settings, which are lost when the process exits unless this runs.
            PocketAccountingComplement.Properties.Settings.Default.Save();
        }
        /// <summary>
        /// This method gets password from app settings.
        /// </summary>
        /// <returns></returns>
        public static string getPassword()
        {
            return (string)PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPref_Pass];
        }
        /// <summary>
        /// this method saves password in pref infomation
        /// </summary>
        /// <param name="strPass"></param>
        public static void savePass(string strPass)
        {
            PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPref_Pass] = strPass;
        }
        /// <summary>
        /// This method gets db path from app settings.
        /// </summary>
        /// <returns></returns>
        public static string getDBPath()
        {
            return (string)PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPref_DBPath];
        }
        /// <summary>
        /// This method saves db path in app settings.
        /// </summary>
        /// <param name="strPath"></param>
        public static void saveDBPath(string strPath)
        {
            PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPref_DBPath] = strPath;
        }

        /// <summary>
        /// This method gets if show help when init run from app settings.
        /// </summary>
        /// <returns>true shows help</returns>
        public static bool getShowHelp()
        {
            // Unboxing to bool throws if the setting holds no value or a value of another type, so
            // this setting must have a bool default.
            return (bool)PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPref_ShowHlp];
        }
        /// <summary>
        /// This method saves if show help when init runs from app settings.
        /// </summary>
        /// <param name="showHlp">true shows help</param>
        public static void saveShowHelp(bool showHlp)
        {
            // Written boxed as a bool so that getShowHelp can unbox it later.
            PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPref_ShowHlp] = showHlp;
        }

        /// <summary>
        /// This method gets specified directory to load init file.
        /// </summary>
        /// <returns></returns>
        public static string getLoadDir()
        {
            return (string)PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPref_IniPath];
        }
        /// <summary>
        /// This method stores specified directory to load init file.
        /// </summary>
        /// <param name="dir"></param>
        public static void saveLoadDir(string dir)
        {
            PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPref_IniPath] = dir;
        }

        /// <summary>
        /// This method gets excel out put directory
        /// </summary>
        /// <returns></returns>
        public static string getExcelDir()
        {
            // Any key missing from the settings makes this read throw rather than return null.
            return (string)PocketAccountingComplement.Properties.Settings.Default[CmplConst.CExcel_Path];
        }
        /// <summary>
        /// This method saves excel out put directory.
        /// </summary>
        /// <param name="dir"></param>
        public static void saveExcelDir(string dir)
        {
            PocketAccountingComplement.Properties.Settings.Default[CmplConst.CExcel_Path] = dir;
        }

        /// <summary>
        /// This method gets PDF out put directory
        /// </summary>
        /// <returns></returns>
        public static string getPDFDir()
        {
            return (string)PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPDF_Path];
        }
        /// <summary>
        /// This method saves PDF out put directory.
        /// </summary>
        /// <param name="dir"></param>
        public static void savePDFDir(string dir)
        {
            PocketAccountingComplement.Properties.Settings.Default[CmplConst.CPDF_Path] = dir;
        }

        /// <summary>
        /// This method gets need SetupVCpp or not flag.
        /// </summary>
        /// <returns></returns>
        public static bool getSetupVCpp()
        {
            // Same rule as getShowHelp: the stored value must be a bool, or this cast throws.
            return (bool)PocketAccountingComplement.Properties.Settings.Default[CmplConst.CRUNVCSetup];
        }
        /// <summary>
        /// This method stores is SetupVCpp or not flag.
        /// </summary>
        /// <param name="runSetup"></param>
        public static void saveSetupVCpp(bool runSetup)
        {
            PocketAccountingComplement.Properties.Settings.Default[CmplConst.CRUNVCSetup] = runSetup;
        }
    }
}
