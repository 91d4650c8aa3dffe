using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ScanBurstPlus
{
	/// <summary>
	/// Summary description for clsAppSettings.
	/// </summary>
	class clsAppSettings
	{

        #region Constructors
        public clsAppSettings()
        {

        }
        #endregion

		public static string Product   = "ScanBurst Plus";
		public static string Version   = "0.1";
		public static bool AdministratorMode = false;
		public static bool CheckingLicense = false;
		public static string PurgePeriod = "";
		/// <summary>
		/// The value is in the unit of PurgePeriod (days, hours or minutes).
		/// </summary>
		public static int PurgeInterval = 500;
		public static bool m_ExitAppCalled = false;
		public static bool m_OKtoExit = false;
		public static bool _CalledFromExitForm = false;
	}
}
