/*
 * Holds setting names as string constants, each equal to its own identifier. Code that reads or
 * writes a setting by name can use these constants instead of repeating the literal, so a misspelt
 * name fails to compile.
 */
namespace PocketAccountingComplement.Const
{
    /// <summary>
    /// Names of the settings in Properties/Settings.Designer.cs.
    /// </summary>
    class CmplConst
    {
        public const string CPref_Currency = "CPref_Currency";
        public const string CPref_Pass = "CPref_Pass";
        public const string CPref_DBPath = "CPref_DBPath";
        public const string CPref_InvHeader = "CPref_InvHeader";
        public const string CPref_InvFooter = "CPref_InvFooter";
        public const string CPref_ShowHlp = "CPref_ShowHlp";
        public const string CPref_IniPath = "CPref_IniPath";
        public const string CExcel_Path = "CExcel_Path";
        public const string CPDF_Path = "CPDF_Path";
        public const string CRUNVCSetup = "CRUNVCSetup";
    }
}
