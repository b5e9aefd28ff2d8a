using System.IO;

using System.Windows.Forms;

namespace PocketAccountingComplement.Util
{
	class DirectoryMng
	{
		public static string getGridLayoutStorage()
		{
			return getExeDir() + "grid_sizes\\";
		}

		public static string getExeDir()
		{
			return Path.GetDirectoryName(Application.ExecutablePath) + "\\";
		}

		public static string getRepDir()
		{
			return getExeDir() + "reports\\";
		}

        internal static string getHlpDir()
        {
            return getExeDir() + "help\\";
        }


        internal static string getPublicKey()
		{
			return getExeDir() + "public.cer";
		}
	}
}
