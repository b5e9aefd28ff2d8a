using System;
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
			// The program's folder, also where a test host loads it from (ExecutablePath is the host's).
			return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "\\";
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
