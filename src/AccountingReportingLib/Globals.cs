namespace AccountingReportingLib
{
    using System;
    using System.Configuration;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Class for global variables that are accessible throughout the library.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class Globals
    {

        /// <summary>
        /// URL of the SagePay NIF services. Accessible throughout the library.
        /// </summary>
        public static readonly string SagePayNIFUrl;

        /// <summary>
        /// URL of the SagePay Nowstatement and RFE services. Accessible throughout the library.
        /// </summary>
        public static readonly string SagePayNowUrl;

        /// <summary>
        /// The local app folder returns the path of the users local Application Data. 
        /// This is very useful since most applications do not have permission to write in the Program 
        /// Files directory but they do have permission in the Application Data directory. 
        /// Accessible throughout the library.
        /// </summary>
        public static readonly string LocalAppFolder;

        /// <summary>
        /// Static constructor that reads the service URLs and identifies the AppData folder.
        /// </summary>
        static Globals()
        {
            // Read once, on first use of any Globals member; a missing key yields null rather than
            // an error, and changing the config file afterwards has no effect until the process
            // restarts.
            SagePayNIFUrl = ConfigurationManager.AppSettings["test-nif-service"];
            SagePayNowUrl = ConfigurationManager.AppSettings["SagePayNowService"];
            // Resolves to the current user's local application data folder, so each Windows user
            // gets a separate path; nothing here creates the folder.
            LocalAppFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }
    }
}
